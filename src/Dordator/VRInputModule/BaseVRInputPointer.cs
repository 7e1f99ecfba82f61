/*
 * Declares the abstract MonoBehaviour base for pointer visuals such as LaserPointer: hover enter
 * and stay calls pass the hit object, point, ray, distance and whether the object is interactive.
 */
using UnityEngine;

namespace Dordator.VRInputModule
{

    internal abstract class BaseVRInputPointer : MonoBehaviour, IVRInputPointer
    {
        public abstract void OnEnter(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay, float intersectionDisatance, bool isInteractive);
        public abstract void OnStay(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay, float intersectionDisatance, bool isInteractive);
        public abstract void OnExit(GameObject targetObject);
        public abstract void OnTriggerStart();
        public abstract void OnTriggerEnd();
        public abstract void ResetPosition();
    }
}
