/*
 * Panel with a confirm button for a poor-network notice, hidden through the MessageBoxManager held
 * in the message field. Start binds the click, enter and exit handlers on btn_Confirm. Enter
 * applies the hover sprite and color, and exit and click restore the normal pair.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// poor network status tip
/// 网络状态不佳面板
/// </summary>
public class PoorNetworkStatusPanel : MonoBehaviour
{

    public MessageBoxManager message;
    public GameObject btn_Confirm, bg;
    public Sprite nor, hov;
    public Color32 norColor, hovColor;


    // Use this for initialization
    void Start()
    {
        EventTriggerListener.Get(btn_Confirm.transform).onClick = Btn_ConfirmClick;
        EventTriggerListener.Get(btn_Confirm.transform).onEnter = Btn_ConfirmEnter;
        EventTriggerListener.Get(btn_Confirm.transform).onExit = Btn_ConfirmExit;

    }

    #region - Pointer 事件 -

    //确认按钮点击 关闭面板
    private void Btn_ConfirmClick(GameObject go)
    {
        message.HideMessageBox(gameObject);
        // Restoring the normal sprite and color on click means a panel shown again does not open
        // still looking hovered.
        btn_Confirm.GetComponent<Image>().sprite = nor;
        btn_Confirm.transform.Find("Text").GetComponent<Text>().color = norColor;
    }

    //确认按钮Entered
    private void Btn_ConfirmEnter(GameObject go)
    {
        btn_Confirm.GetComponent<Image>().sprite = hov;
        btn_Confirm.transform.Find("Text").GetComponent<Text>().color = hovColor;
    }

    //确认按钮Exit
    private void Btn_ConfirmExit(GameObject go)
    {
        btn_Confirm.GetComponent<Image>().sprite = nor;
        btn_Confirm.transform.Find("Text").GetComponent<Text>().color = norColor;
    }

    #endregion
}
