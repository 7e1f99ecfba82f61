// Stand-in for the engine's BaseInputModule (UnityEngine.EventSystems): the base of the input modules an EventSystem runs each frame.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();

        private EventSystem m_EventSystem;
        private BaseEventData m_BaseEventData;

        /// <summary>
        /// The EventSystem on the same GameObject.
        /// </summary>
        protected EventSystem eventSystem
        {
            get
            {
                if (m_EventSystem == null)
                {
                    m_EventSystem = GetComponent<EventSystem>();
                }
                return m_EventSystem;
            }
        }

        /// <summary>
        /// Called by the EventSystem each frame on its active module.
        /// </summary>
        public abstract void Process();

        public virtual void UpdateModule()
        {
        }

        public virtual bool ShouldActivateModule()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        public virtual void ActivateModule()
        {
        }

        public virtual void DeactivateModule()
        {
        }

        public virtual bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }

        /// <summary>
        /// A reused BaseEventData, reset before it is returned.
        /// </summary>
        protected virtual BaseEventData GetBaseEventData()
        {
            if (m_BaseEventData == null)
            {
                m_BaseEventData = new BaseEventData(eventSystem);
            }
            m_BaseEventData.Reset();
            return m_BaseEventData;
        }

        /// <summary>
        /// The first result that has an object, or an empty result.
        /// </summary>
        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            for (int i = 0; i < candidates.Count; ++i)
            {
                if (candidates[i].gameObject == null)
                {
                    continue;
                }
                return candidates[i];
            }
            return new RaycastResult();
        }

        /// <summary>
        /// The nearest object that is g1 or a parent of it and also g2 or a parent of it.
        /// </summary>
        protected static GameObject FindCommonRoot(GameObject g1, GameObject g2)
        {
            if (g1 == null || g2 == null)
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

        /// <summary>
        /// Moves the hover to newEnterTarget: exit events go to the old hovered object and its
        /// parents up to (not including) the common root, enter events to the new object and its
        /// parents up to the common root; pointerEnter and hovered follow. With no new target every
        /// hovered object gets an exit event.
        /// </summary>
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
                for (Transform t = currentPointerData.pointerEnter.transform; t != null; t = t.parent)
                {
                    if (commonRoot != null && commonRoot.transform == t)
                    {
                        break;
                    }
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
