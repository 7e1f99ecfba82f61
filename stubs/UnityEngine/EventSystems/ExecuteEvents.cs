// Stand-in for the engine's ExecuteEvents (UnityEngine.EventSystems): sends an event to the handler components of an object or its parents.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        /// <summary>
        /// A null eventData reaches the handler as null here, while the engine rejects it with an
        /// ArgumentException. Data of another type fails the cast with an InvalidCastException
        /// instead of the engine's ArgumentException, and Execute logs either exception.
        /// </summary>
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter((PointerEventData)d);

        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit((PointerEventData)d);

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown((PointerEventData)d);

        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp((PointerEventData)d);

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick((PointerEventData)d);

        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } = (h, d) => h.OnInitializePotentialDrag((PointerEventData)d);

        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag((PointerEventData)d);

        public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag((PointerEventData)d);

        public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag((PointerEventData)d);

        public static EventFunction<IDropHandler> dropHandler { get; } = (h, d) => h.OnDrop((PointerEventData)d);

        public static EventFunction<IScrollHandler> scrollHandler { get; } = (h, d) => h.OnScroll((PointerEventData)d);

        // Runs functor on each enabled handler on target (an exception is logged); false when there is none.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
        {
            List<T> handlers = GetEventList<T>(target);
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        // Executes on the first of root and its parents that handles the event, and returns it.
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction)
        {
            GameObject handler = GetEventHandler<T>(root);
            Execute(handler, eventData, callbackFunction);
            return handler;
        }

        public static GameObject GetEventHandler<T>(GameObject root)
        {
            if (root == null)
            {
                return null;
            }
            for (Transform t = root.transform; t != null; t = t.parent)
            {
                if (GetEventList<T>(t.gameObject).Count > 0)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        private static List<T> GetEventList<T>(GameObject go)
        {
            List<T> results = new List<T>();
            if (go != null && go.activeInHierarchy)
            {
                foreach (T handler in go.GetComponents<T>())
                {
                    Behaviour behaviour = handler as Behaviour;
                    if (behaviour == null || behaviour.isActiveAndEnabled)
                    {
                        results.Add(handler);
                    }
                }
            }
            return results;
        }
    }
}
