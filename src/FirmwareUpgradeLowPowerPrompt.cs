/*
 * Fills a firmware low-power prompt's message and gives its cancel button hover styling. Start
 * wires the cancel button's click, enter and exit callbacks through EventTriggerListener, then
 * chooses a phone or headset message key from the UnityGetQudao result. Enter and exit swap the
 * button between the hov and nor sprite and colour pairs, and cancel hides the box through
 * MessageBoxManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirmwareUpgradeLowPowerPrompt : MonoBehaviour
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
        // Assigning rather than adding means each callback replaces whatever the listener held for
        // that slot before.
        EventTriggerListener.Get(btn_Cancel.transform).onClick = Btn_CancelClick;
        EventTriggerListener.Get(btn_Cancel.transform).onEnter = Btn_CancelEnter;
        EventTriggerListener.Get(btn_Cancel.transform).onExit = Btn_CancelExit;


        string strQudao = VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao();
        // Exact, case-sensitive matches on these four values select the phone text; every other
        // value gets the headset text.
        if (strQudao.Equals("NOLOCARDBOARD") ||
            strQudao.Equals("NOLOCARDBOARDTELECOM") ||
            strQudao.Equals("SamsungCN") ||
            strQudao.Equals("Gear"))
        {
             content.text = LanguageManager.Instance.LanguageSetUIText("firmware_lowpower_prompt_message_phone");
        }
        else
        {
            content.text = LanguageManager.Instance.LanguageSetUIText("firmware_lowpower_prompt_message_headset");
        }
    }

    void Btn_ConfirmClick(GameObject go)
    {
        MessageBoxManager.Instance.HideMessageBox(this.gameObject);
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

        // Resetting to nor after hiding keeps the hover look from persisting if the same box is
        // shown again.
        btn_Cancel.GetComponent<Image>().sprite = nor;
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
