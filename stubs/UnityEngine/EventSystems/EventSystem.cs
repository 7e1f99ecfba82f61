// Stand-in for the engine's EventSystem (UnityEngine.EventSystems): the current selection, the raycast (answered by the host) and the per-frame input module.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        /// <summary>
        /// Host: the object the controller ray hits now, or null.
        /// </summary>
        public static GameObject HostHit;

        /// <summary>
        /// Host: the distance of HostHit along the ray.
        /// </summary>
        public static float HostHitDistance;

        private GameObject m_CurrentSelected;
        private BaseInputModule m_CurrentInputModule;
        private bool m_SelectionGuard;
        private BaseEventData m_DummyData;

        /// <summary>
        /// The last EventSystem enabled; cleared when that one is disabled.
        /// </summary>
        public static EventSystem current { get; set; }

        public int pixelDragThreshold { get; set; } = 10;

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public BaseInputModule currentInputModule
        {
            get { return m_CurrentInputModule; }
        }

        private BaseEventData baseEventDataCache
        {
            get
            {
                if (m_DummyData == null)
                {
                    m_DummyData = new BaseEventData(this);
                }
                return m_DummyData;
            }
        }

        /// <summary>
        /// Sends deselect to the old selection and select to the new one.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            if (selected == m_CurrentSelected)
            {
                m_SelectionGuard = false;
                return;
            }
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, baseEventDataCache);
        }

        /// <summary>
        /// The UI is not drawn here, so the ray's hit is the host's: one result for HostHit when it
        /// is set and active in the hierarchy, none otherwise.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (HostHit != null && HostHit.activeInHierarchy)
            {
                RaycastResult result = new RaycastResult();
                result.gameObject = HostHit;
                result.distance = HostHitDistance;
                result.module = null;
                result.screenPosition = eventData != null ? eventData.position : Vector2.zero;
                raycastResults.Add(result);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            current = this;
        }

        protected override void OnDisable()
        {
            if (m_CurrentInputModule != null)
            {
                m_CurrentInputModule.DeactivateModule();
                m_CurrentInputModule = null;
            }
            if (current == this)
            {
                current = null;
            }
            base.OnDisable();
        }

        /// <summary>
        /// Each frame: the first enabled input module on this object that wants to be active
        /// processes the input.
        /// </summary>
        protected virtual void Update()
        {
            if (current != this)
            {
                return;
            }
            List<BaseInputModule> modules = new List<BaseInputModule>();
            foreach (BaseInputModule module in GetComponents<BaseInputModule>())
            {
                if (module != null && module.IsActive())
                {
                    modules.Add(module);
                }
            }
            foreach (BaseInputModule module in modules)
            {
                module.UpdateModule();
            }
            BaseInputModule chosen = null;
            foreach (BaseInputModule module in modules)
            {
                if (module.ShouldActivateModule())
                {
                    chosen = module;
                    break;
                }
            }
            if (chosen != m_CurrentInputModule)
            {
                if (m_CurrentInputModule != null)
                {
                    m_CurrentInputModule.DeactivateModule();
                }
                m_CurrentInputModule = chosen;
                if (chosen != null)
                {
                    chosen.ActivateModule();
                }
            }
            if (m_CurrentInputModule != null)
            {
                m_CurrentInputModule.Process();
            }
        }
    }
}
