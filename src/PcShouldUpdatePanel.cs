/*
 * Shows a localized message on a panel with a confirm button, and hides it through the shared
 * MessageBoxManager instance when confirmed. Start binds the click, enter and exit handlers and
 * loads the text by key. Enter swaps in the hover sprite and color, while exit and click restore
 * the normal ones.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// error tip when pc spec can't ensure the app to running
/// pc的硬件条件无法支持当前App的运行的错误提示
/// </summary>
public class PcShouldUpdatePanel : MonoBehaviour {
    
    public Text content;
    public GameObject btn_Confirm, bg;
    public Sprite nor, hov;
    public Color32 norColor, hovColor;


    // Use this for initialization
    void Start() {
        EventTriggerListener.Get(btn_Confirm.transform).onClick = Btn_ConfirmClick;
        EventTriggerListener.Get(btn_Confirm.transform).onEnter = Btn_ConfirmEnter;
        EventTriggerListener.Get(btn_Confirm.transform).onExit = Btn_ConfirmExit;

        content.text = LanguageManager.Instance.LanguageSetUIText("PcShouldUpdatePanel_content");
    }

    #region - Pointer 事件 -
    //确认按钮点击 关闭面板
    private void Btn_ConfirmClick(GameObject go)
    {
        // The button's look is reset after hiding, so the panel shows the normal sprite and color
        // when it appears again, not the hover look the pointer left on it.
        MessageBoxManager.Instance.HideMessageBox(gameObject);
        btn_Confirm.transform.Find("Text").GetComponent<Text>().color = norColor;
        btn_Confirm.GetComponent<Image>().sprite = nor;
    }
    //确认按钮Entered
    private void Btn_ConfirmEnter(GameObject go)
    {
        btn_Confirm.transform.Find("Text").GetComponent<Text>().color = hovColor;
        btn_Confirm.GetComponent<Image>().sprite = hov;
    }
    //确认按钮Exit
    private void Btn_ConfirmExit(GameObject go)
    {
        btn_Confirm.transform.Find("Text").GetComponent<Text>().color = norColor;
        btn_Confirm.GetComponent<Image>().sprite = nor;
    }

    #endregion
}
