/*
 * Shows this object as a low-power message box whenever VALREVIO_Events sends DeviceLowPower, and
 * hides it when the acknowledgement button is clicked. The listener is added in OnEnable and
 * removed in OnDisable. EventTriggerListener delivers the button's enter, exit and click
 * callbacks, which recolour its label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LowPowerMessageBoxManager : MonoBehaviour
{
    public Button knowsButton;
    public MessageBoxManager messageBoxManager;

    public GameObject BG;
    [ SerializeField ] private Color norColor;
    [ SerializeField ] private Color hovColor;

    void Awake()
    {
        // Each callback receives the button's GameObject, which is why the handlers find its Text
        // child through obj.
        EventTriggerListener.Get(knowsButton.gameObject).onEnter = KnowsButtonEnter;
        EventTriggerListener.Get(knowsButton.gameObject).onExit = KnowsButtonExit;
        EventTriggerListener.Get(knowsButton.gameObject).onClick = KnowsButtonClick;
    }

    void OnEnable()
    {
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.DeviceLowPower, DoDeviceLowPower);
    }

    void OnDisable()
    {
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.DeviceLowPower, DoDeviceLowPower);
    }

    /// <summary>
    /// The event's arguments are ignored, so any DeviceLowPower event shows the box.
    /// </summary>
    void DoDeviceLowPower( params object[] args )
    {
        messageBoxManager.ShowMessageBox(gameObject);
    }

    public void KnowsButtonEnter(GameObject obj)
    {
        obj.transform.Find("Text").GetComponent<Text>().color = hovColor;
    }

    public void KnowsButtonClick(GameObject obj)
    {
        messageBoxManager.HideMessageBox(gameObject);
        // The label colour is reset on click as well as on exit, so it is normal when the box is
        // shown again.
        obj.transform.Find("Text").GetComponent<Text>().color = norColor;
        Debug.Log("Onclick valrevio LowPowerMessageBoxManager box knowsbutton");
        
    }

    public void KnowsButtonExit(GameObject obj)
    {
        obj.transform.Find("Text").GetComponent<Text>().color = norColor;
    }
}
