// Stand-in for the engine's BaseEventData, PointerEventData and RaycastResult (UnityEngine.EventSystems), the data sent with UI events.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }

        public void Reset()
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        // The object the pointer is over and every parent that got the enter event with it.
        public List<GameObject> hovered = new List<GameObject>();

        public GameObject pointerEnter { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject rawPointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public RaycastResult pointerCurrentRaycast { get; set; }

        public RaycastResult pointerPressRaycast { get; set; }

        public bool eligibleForClick { get; set; }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }

        public Vector2 scrollDelta { get; set; }

        public bool useDragThreshold { get; set; } = true;

        public bool dragging { get; set; }
    }

    // One hit of the pointer ray.
    public struct RaycastResult
    {
        public GameObject gameObject;

        public float distance;

        public Vector3 worldPosition;
    }
}
