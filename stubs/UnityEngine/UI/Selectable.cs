// Stand-in for the engine's Selectable and the controls built on it (UnityEngine.UI): Button, InputField, Slider.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, ISelectHandler
    {
        public bool interactable { get; set; } = true;

        // A press on an interactable control selects it in the current EventSystem.
        public void OnPointerDown(PointerEventData eventData)
        {
            if (interactable && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
        }
    }

    // Invokes onClick when clicked while active and interactable.
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
    }
}
