using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Calls a GameObject delegate on pointer click, enter and exit, with the object it sits on.
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;

    /// <summary>
    /// Returns the listener on the object, adding it the first time.
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public static EventTriggerListener Get(Transform transform)
    {
        return Get(transform.gameObject);
    }

    /// <summary>
    /// The base call keeps the trigger entries that AddInterfaceEvent may have put on this same
    /// component.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        if (onEnter != null)
        {
            onEnter(gameObject);
        }
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (onExit != null)
        {
            onExit(gameObject);
        }
    }
}
