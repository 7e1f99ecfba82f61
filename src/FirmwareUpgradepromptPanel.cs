/*
 * Fills a firmware prompt panel's message and drives its cancel button, following the low-power
 * prompt but with the firmware_prompt_message keys. Start registers click, enter and exit handlers
 * on the cancel button, then picks the phone or headset text from the UnityGetQudao value. Cancel
 * hides the box via MessageBoxManager and restores the normal sprite and colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirmwareUpgradepromptPanel : MonoBehaviour
{
    public Text content;
    public GameObject btn_Cancel;
    public GameObject bg;
    public Sprite nor;
    public Sprite hov;
    public Color32 norColor;
    public Color32 hovColor;

    void Start()
    {
        EventTriggerListener.Get(btn_Cancel.transform).onClick = Btn_CancelClick;
        EventTriggerListener.Get(btn_Cancel.transform).onEnter = Btn_CancelEnter;
        EventTriggerListener.Get(btn_Cancel.transform).onExit = Btn_CancelExit;


        string strQudao = VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao();
        // Only these four exact values choose the phone key; the comparison is case-sensitive.
        if (strQudao.Equals("NOLOCARDBOARD") ||
            strQudao.Equals("NOLOCARDBOARDTELECOM") ||
            strQudao.Equals("SamsungCN") ||
            strQudao.Equals("Gear")) 
        {
            content.text = LanguageManager.Instance.LanguageSetUIText("firmware_prompt_message_phone");
        }
        else
        {
            content.text = LanguageManager.Instance.LanguageSetUIText("firmware_prompt_message_headset");
        }
    }

    void Btn_ConfirmClick(GameObject go)
    {
        MessageBoxManager.Instance.HideMessageBox(this.gameObject);
        // Hides the box first, then raises OpenFirmwareUpgrade for whatever listens on
        // VALREVIO_Events.
        VALREVIO_Events.Send(VALREVIO_Events.EventsType.OpenFirmwareUpgrade);

    }
    void Btn_ConfirmEnter(GameObject go)
    {

    }
    void Btn_ConfirmExit(GameObject go)
    {

    }
    void Btn_CancelClick(GameObject go)
    {
        MessageBoxManager.Instance.HideMessageBox(this.gameObject);

        btn_Cancel.GetComponent<Image>().sprite = nor;
        // Requires a child called Text carrying a Text component, or this lookup fails at run
        // time.
        btn_Cancel.transform.Find("Text").GetComponent<Text>().color = norColor;
    }
    void Btn_CancelEnter(GameObject go)
    {
        btn_Cancel.GetComponent<Image>().sprite = hov;
        btn_Cancel.transform.Find("Text").GetComponent<Text>().color = hovColor;
    }
    void Btn_CancelExit(GameObject go)
    {
        btn_Cancel.GetComponent<Image>().sprite = nor;
        btn_Cancel.transform.Find("Text").GetComponent<Text>().color = norColor;
    }
}
