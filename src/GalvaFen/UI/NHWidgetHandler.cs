/*
 * Extension helpers that hook callbacks onto Unity UI components found on a widget. Each helper
 * looks up the relevant component and does nothing if it is missing, except the event-trigger
 * helper, which adds an EventTrigger when none exists. Handlers are registered as the wrapped
 * action's Invoke method.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

using UnityEngine.UI;

namespace GalvaFen.UI
{
    public static class NHWidgetHandler
    {
       

        /// <summary>
        /// Each call appends a new entry rather than reusing one for the same event type, so two
        /// calls with the same type both fire.
        /// </summary>
        internal static void AddInterfaceEvent(this GameObject  widget, EventTriggerType triggerType,
            UnityAction<BaseEventData> action)
        {
            EventTrigger trigger = widget.GetComponent<EventTrigger>();
            if (!trigger)
            {
                trigger = widget.AddComponent<EventTrigger>();
            }

            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = triggerType;
            entry.callback = new EventTrigger.TriggerEvent();
            entry.callback.AddListener(action.Invoke);
            trigger.triggers.Add(entry);
        }
        /// <summary>
        /// Silent no-op when the widget has no Button; the Transform overload below behaves the
        /// same.
        /// </summary>
        internal static void AddButtonListener(this GameObject widget, UnityAction action)
        {
            Button btn = widget.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.AddListener(action.Invoke);
            }
        }

        internal static void AddButtonListener(this Transform widget, UnityAction action)
        {
            Button btn = widget.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.AddListener(action.Invoke);
            }
        }

        internal static void RemoveButtonListener(this GameObject widget, UnityAction action)
        {
            Button btn = widget.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.RemoveListener(action.Invoke);
            }
        }

        internal static void RemoveButtonListener(this Transform widget, UnityAction action)
        {
            Button btn = widget.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.RemoveListener(action.Invoke);
            }
        }

        /// <summary>
        /// Removes every listener added from script, including ones registered by other code.
        /// </summary>
        internal static void ClearButtonListener(this GameObject widget)
        {
            Button btn = widget.GetComponent<Button>();
            if (btn)
            {
                btn.onClick.RemoveAllListeners();
            }
        }

        /// <summary>
        /// Not an extension method, so the widget is passed as an ordinary argument; the action
        /// receives the field's text when editing ends.
        /// </summary>
        internal static void AddInputFiledEndEditListener(GameObject widget, UnityAction<string> action)
        {
            InputField field = widget.GetComponent<InputField>();
            if (field)
            {
                field.onEndEdit.AddListener(action.Invoke);
            }
        }

        /// <summary>
        /// The action receives the slider's new value on each change; no-op without a Slider.
        /// </summary>
        internal static void AddSliderValueChangeListener(GameObject widget, UnityAction<float> action)
        {
            Slider slider = widget.GetComponent<Slider>();
            if (slider)
            {
                slider.onValueChanged.AddListener(action.Invoke);
            }
        }
    }
}
