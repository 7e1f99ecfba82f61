/*
 * Sets up the bottom-right panel. Awake hides the cardboard-change button unless the qudao value
 * matches one of two listed strings, and it hooks hover colouring to that button's label. Start
 * then shows only the email contact when the display language is "en", or the qq, wechat and
 * public-address contacts for any other language.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightBottomManager : MonoBehaviour {
    public GameObject qq;
    public GameObject wechat;
    public GameObject publicAddress;
    public GameObject email;

    Button _btnChangeCardboard;
    Text buttonName;

    [SerializeField] Color norColor;
    [SerializeField] Color hovColor;


    void Awake()
    {
        _btnChangeCardboard = transform.Find("Btn_ChangeCardboard").GetComponent<Button>();

        string qudao = VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao();
        // Any other qudao value, including null, hides the button, but the hover listeners below
        // are still attached to its label.
        if ("NOLOCARDBOARD" != qudao && "NOLOCARDBOARDTELECOM" != qudao)
        {
            _btnChangeCardboard.gameObject.SetActive(false);
        }

        buttonName = _btnChangeCardboard.GetComponentInChildren<Text>();
        EventTriggerListener.Get(buttonName.gameObject).onEnter = OnEnter;
        EventTriggerListener.Get(buttonName.gameObject).onExit = OnExit;
    }

    // Use this for initialization
    void Start () {

        // Only an exact "en" match takes this branch, and every other value falls to the else
        // branch.
        if (VALREVIOAndroidMethodManager.GetInstance().UnityGetDisplayLanguage() == "en")
        {
            qq.SetActive(false);
            wechat.SetActive(false);
            publicAddress.SetActive(false);
            email.SetActive(true);
        }
        else{
            qq.SetActive(true);
            wechat.SetActive(true);
            publicAddress.SetActive(true);
            email.SetActive(false);
        }
    }


    void OnEnter(GameObject go)
    {
        // The label goes back to norColor only through OnExit, so both colours must be set in the
        // inspector.
        buttonName.color = hovColor;
    }

    void OnExit(GameObject go)
    {
        buttonName.color = norColor;
    }

}
