// Stand-in for the engine's EventSystem (UnityEngine.EventSystems): the current selection, the raycast (answered by the host) and the per-frame input module.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        // Host: the object the controller ray hits now (or null) and its distance along the ray.
        public static GameObject HostHit;

        public static float HostHitDistance;

        // The last EventSystem enabled; cleared when that one is disabled.
        public static EventSystem current { get; set; }

        public int pixelDragThreshold { get; set; } = 10;

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            currentSelectedGameObject = selected;
        }

        // One result for HostHit when it is set and active in the hierarchy, none otherwise.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            if (HostHit != null && HostHit.activeInHierarchy)
            {
                raycastResults.Add(new RaycastResult { gameObject = HostHit, distance = HostHitDistance });
            }
        }

        private void OnEnable()
        {
            current = this;
        }

        private void OnDisable()
        {
            if (current == this)
            {
                current = null;
            }
        }

        // Each frame the first enabled input module on this object processes the input.
        private void Update()
        {
            foreach (BaseInputModule module in GetComponents<BaseInputModule>())
            {
                if (current == this && module.IsActive())
                {
                    module.Process();
                    return;
                }
            }
        }
    }
}
