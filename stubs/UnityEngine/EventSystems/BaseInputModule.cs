// Stand-in for the engine's BaseInputModule (UnityEngine.EventSystems): the base of the input modules an EventSystem runs each frame.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// The eventSystem property looks up the EventSystem with GetComponent on every access. The
    /// engine's module instead stores the one it finds when it is enabled.
    /// </summary>
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();

        protected EventSystem eventSystem
        {
            get { return GetComponent<EventSystem>(); }
        }

        public abstract void Process();

        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            foreach (RaycastResult candidate in candidates)
            {
                if (candidate.gameObject != null)
                {
                    return candidate;
                }
            }
            return new RaycastResult();
        }

        // The nearest object that is g1 or a parent of it and also g2 (not null) or a parent of it.
        private static GameObject FindCommonRoot(GameObject g1, GameObject g2)
        {
            if (g1 == null)
            {
                return null;
            }
            for (Transform t1 = g1.transform; t1 != null; t1 = t1.parent)
            {
                for (Transform t2 = g2.transform; t2 != null; t2 = t2.parent)
                {
                    if (t1 == t2)
                    {
                        return t1.gameObject;
                    }
                }
            }
            return null;
        }

        // Exit goes to the old hovered object and its parents below the common root, enter to the new ones.
        protected void HandlePointerExitAndEnter(PointerEventData currentPointerData, GameObject newEnterTarget)
        {
            if (newEnterTarget == null || currentPointerData.pointerEnter == null)
            {
                foreach (GameObject hovered in currentPointerData.hovered.ToArray())
                {
                    ExecuteEvents.Execute(hovered, currentPointerData, ExecuteEvents.pointerExitHandler);
                }
                currentPointerData.hovered.Clear();
                if (newEnterTarget == null)
                {
                    currentPointerData.pointerEnter = null;
                    return;
                }
            }

            if (currentPointerData.pointerEnter == newEnterTarget)
            {
                return;
            }

            GameObject commonRoot = FindCommonRoot(currentPointerData.pointerEnter, newEnterTarget);
            if (currentPointerData.pointerEnter != null)
            {
                for (Transform t = currentPointerData.pointerEnter.transform; t != null && t.gameObject != commonRoot; t = t.parent)
                {
                    ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerExitHandler);
                    currentPointerData.hovered.Remove(t.gameObject);
                }
            }

            currentPointerData.pointerEnter = newEnterTarget;
            for (Transform t = newEnterTarget.transform; t != null && t.gameObject != commonRoot; t = t.parent)
            {
                ExecuteEvents.Execute(t.gameObject, currentPointerData, ExecuteEvents.pointerEnterHandler);
                currentPointerData.hovered.Add(t.gameObject);
            }
        }
    }
}
