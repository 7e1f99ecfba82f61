// Stand-in for the engine's ExecuteEvents (UnityEngine.EventSystems): sends an event to the handler components of an object or its parents.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T result = data as T;
            if (result == null)
            {
                throw new ArgumentException("Invalid type: " + (data == null ? "null" : data.GetType().ToString())
                    + " passed to event expecting " + typeof(T));
            }
            return result;
        }

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } =
            (handler, eventData) => handler.OnPointerEnter(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } =
            (handler, eventData) => handler.OnPointerExit(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } =
            (handler, eventData) => handler.OnPointerDown(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } =
            (handler, eventData) => handler.OnPointerUp(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } =
            (handler, eventData) => handler.OnPointerClick(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } =
            (handler, eventData) => handler.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } =
            (handler, eventData) => handler.OnBeginDrag(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IDragHandler> dragHandler { get; } =
            (handler, eventData) => handler.OnDrag(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IEndDragHandler> endDragHandler { get; } =
            (handler, eventData) => handler.OnEndDrag(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IDropHandler> dropHandler { get; } =
            (handler, eventData) => handler.OnDrop(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<IScrollHandler> scrollHandler { get; } =
            (handler, eventData) => handler.OnScroll(ValidateEventData<PointerEventData>(eventData));

        public static EventFunction<ISelectHandler> selectHandler { get; } =
            (handler, eventData) => handler.OnSelect(eventData);

        public static EventFunction<IDeselectHandler> deselectHandler { get; } =
            (handler, eventData) => handler.OnDeselect(eventData);

        /// <summary>
        /// Runs functor on every enabled component of target that implements T (none when target
        /// is null or inactive). An exception in one handler is logged and the others still run.
        /// Returns whether there was a handler.
        /// </summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
            where T : IEventSystemHandler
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

        /// <summary>
        /// Executes on root, then its parents, stopping at the first object that handles the event;
        /// returns that object, or null.
        /// </summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction)
            where T : IEventSystemHandler
        {
            if (root == null)
            {
                return null;
            }
            Transform t = root.transform;
            while (t != null)
            {
                GameObject go = t.gameObject;
                if (Execute(go, eventData, callbackFunction))
                {
                    return go;
                }
                t = t.parent;
            }
            return null;
        }

        /// <summary>
        /// The first object from root up its parents that has an enabled component implementing T.
        /// </summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            if (root == null)
            {
                return null;
            }
            Transform t = root.transform;
            while (t != null)
            {
                if (CanHandleEvent<T>(t.gameObject))
                {
                    return t.gameObject;
                }
                t = t.parent;
            }
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return GetEventList<T>(go).Count > 0;
        }

        private static List<T> GetEventList<T>(GameObject go) where T : IEventSystemHandler
        {
            List<T> results = new List<T>();
            if (go == null || !go.activeInHierarchy)
            {
                return results;
            }
            foreach (Component component in go.GetComponents<Component>())
            {
                if (!(component is T))
                {
                    continue;
                }
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                results.Add((T)(object)component);
            }
            return results;
        }
    }
}
