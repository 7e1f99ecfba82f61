using UnityEngine;

namespace Dordator.VRInputModule
{
    /// <summary>
    /// A pointer that VRPointerInputModule tells what the ray hits and when the trigger is pressed
    /// and released.
    /// </summary>
    internal interface IVRInputPointer
    {
        void OnEnter(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay, float intersectionDisatance, bool isInteractive);
        void OnStay(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay, float intersectionDisatance, bool isInteractive);
        void OnExit(GameObject targetObject);
        void OnTriggerStart();
        void OnTriggerEnd();
        void ResetPosition();
    }
}
