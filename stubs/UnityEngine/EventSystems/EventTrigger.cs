// Stand-in for the engine's EventTrigger and EventTriggerType (UnityEngine.EventSystems): runs the callbacks of its entries for the events it receives.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Only three of the engine's entry types exist here. They keep the engine's numbers, and
    /// PointerDown, Drag, Scroll and the other types are absent.
    /// </summary>
    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerClick = 4
    }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
        IPointerClickHandler, IDragHandler, IScrollHandler, ISelectHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;

            public TriggerEvent callback = new TriggerEvent();
        }

        /// <summary>
        /// Setting this to null leaves it null here, so Execute then throws. The engine's getter
        /// replaces a null list with a new one.
        /// </summary>
        public List<Entry> triggers { get; set; } = new List<Entry>();

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            for (int i = 0; i < triggers.Count; ++i)
            {
                if (triggers[i].eventID == id && triggers[i].callback != null)
                {
                    triggers[i].callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerEnter, eventData);
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerExit, eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            Execute(EventTriggerType.PointerClick, eventData);
        }

        // Handled, so the input module finds this as their handler; no entry type answers them here.
        public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnScroll(PointerEventData eventData)
        {
        }
    }
}
