/*
 * Runs the lower-left panel: at start it finds four device status icons, a menu button with a
 * drop-down holding firmware-upgrade and user-guide entries, and a quit button, all by fixed child
 * paths under this object. Pointer enter and exit handlers swap sprites and colours to show hover.
 * Clicks toggle the drop-down, send VALREVIO_Events, or open MessageBoxManager panels. Update then
 * asks each of the four NDeviceStatus components to refresh every frame. If a Find path does not
 * match the hierarchy, the GetComponent call that follows it throws.
 */
using GalvaFen.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LeftButtomManager : MonoBehaviour
{
    /// <summary>
    /// These images are found at fixed paths in Start, and each one carries the NDeviceStatus that
    /// is read into the matching field below.
    /// </summary>
    private Image _imgHmd;
    private Image _imgLeftCtrl;
    private Image _imgRightCtrl;
    private Image _imgBaseStation;
    
    /// <summary>
    /// These are refreshed once per frame by Update and are taken from the same objects as the
    /// images above.
    /// </summary>
    private NDeviceStatus _hmd;
    private NDeviceStatus _leftCtrl;
    private NDeviceStatus _rightCtrl;
    private NDeviceStatus _baseStation;

    private Button _btnMenu;
	private Button _btnUserGuide;
	private Button _btnFirmwareUpgrade;
    /// <summary>
    /// Child of the menu button that holds the drop-down entries; it starts hidden and OnMenuClick
    /// toggles it.
    /// </summary>
    private GameObject _menuBg;

    private Button _btnQuit;
    /// <summary>
    /// Set in the Inspector; the enter handlers apply the hov values and the exit handlers restore
    /// the nor values.
    /// </summary>
    [ SerializeField ] private Sprite _norQuitSprite;
    [ SerializeField ] private Sprite _hovQuitSprite;
    [ SerializeField ] private Sprite _norMenuSprite;
    [ SerializeField ] private Sprite _hovMenuSprite;

    /// <summary>
    /// Label colours restored on exit: _norQuitColor for the quit label and _norOrangeColor for the
    /// menu label, while _hovColor is shared by both on hover.
    /// </summary>
    [ SerializeField ] private Color _norQuitColor;
    [ SerializeField ] private Color _norOrangeColor;

    [ SerializeField ] private Color _hovColor;

    /// <summary>
    /// Tint of the menu button's own background image, separate from its label colour.
    /// </summary>
    [ SerializeField ] private Color _normenuColor;
    [ SerializeField ] private Color _hovmenuColor;


    void Start()
    {
        _imgHmd = transform.Find("BG/VALREVIO/NHead").GetComponent<Image>();
        _hmd = _imgHmd.GetComponent<NDeviceStatus>();

        _imgLeftCtrl = transform.Find("BG/VALREVIO/NLeftHand").GetComponent<Image>();
        _leftCtrl = _imgLeftCtrl.GetComponent<NDeviceStatus>();

        _imgRightCtrl = transform.Find("BG/VALREVIO/NRightHand").GetComponent<Image>();
        _rightCtrl = _imgRightCtrl.GetComponent<NDeviceStatus>();

        _imgBaseStation = transform.Find("BG/VALREVIO/NBase").GetComponent<Image>();
        _baseStation = _imgBaseStation.GetComponent<NDeviceStatus>();

        _btnMenu = transform.Find("BG/Btn_Menu").GetComponent<Button>();
        _menuBg = _btnMenu.transform.Find("MenuBg").gameObject;
        _btnMenu.onClick.AddListener(OnMenuClick);
        _btnMenu.gameObject.AddInterfaceEvent( EventTriggerType.PointerEnter, OnMenuEnter);
        _btnMenu.gameObject.AddInterfaceEvent( EventTriggerType.PointerExit, OnMenuExit);
		
		_btnFirmwareUpgrade = _menuBg.transform.Find("Btn_FirmwareUpgrade").GetComponent<Button>();
		Text firmwareUpgradeText  = _btnFirmwareUpgrade.GetComponentInChildren<Text>();
		// English labels are set to size 13; other languages keep the font size from the prefab.
		if(LanguageManager.Instance.language == Language.English)
        {
            firmwareUpgradeText.fontSize = 13;
        }
		firmwareUpgradeText.text = LanguageManager.Instance.LanguageSetUIText("left_buttom_menu_firmwareupgrade");
        _btnFirmwareUpgrade.onClick.AddListener(OnFirmwareUpgradeClick);
		
		_btnUserGuide = _menuBg.transform.Find("Btn_UserGuide").GetComponent<Button>();
		// When UnityGetQudao returns "NOLO_X1" the guide entry is hidden and gets no click
		// listener, so OnUserGuideClick can never fire there.
		if(VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao() == "NOLO_X1"){
			_btnUserGuide.gameObject.SetActive(false);
		}else{
			Text userGuideText = _btnUserGuide.GetComponentInChildren<Text>();
			if(LanguageManager.Instance.language == Language.English)
			{
				userGuideText.fontSize = 13;
			}
			userGuideText.text = LanguageManager.Instance.LanguageSetUIText("left_buttom_menu_userguide");
			_btnUserGuide.onClick.AddListener(OnUserGuideClick);
		}
		
        _btnQuit = transform.Find("BG/Btn_Quit").GetComponent<Button>();
        _btnQuit.onClick.AddListener(OnQuitClick);

        _btnQuit.gameObject.AddInterfaceEvent( EventTriggerType.PointerEnter, OnQuitEnter);
        _btnQuit.gameObject.AddInterfaceEvent( EventTriggerType.PointerExit, OnQuitExit);
        // The drop-down starts closed until the first menu click.
        _menuBg.SetActive(false);
    }

    void OnQuitEnter(BaseEventData eventData)
    {
        _btnQuit.GetComponent<Image>().sprite = _hovQuitSprite;
        _btnQuit.GetComponentInChildren<Text>().color = _hovColor;
    }

    void OnQuitExit(BaseEventData eventData)
    {
        _btnQuit.GetComponent<Image>().sprite = _norQuitSprite;
        _btnQuit.GetComponentInChildren<Text>().color = _norQuitColor;
    }

    void OnQuitClick()
    {
        // Quitting is not immediate; the exit confirmation panel is shown and the decision is left
        // to it.
        MessageBoxManager.Instance.ShowMessageBox(MessageBoxManager.Instance.ExitLancherPanel);
    }

    void OnMenuEnter(BaseEventData eventData)
    {
        _btnMenu.GetComponent<Image>().color = _hovmenuColor;
        // Img_Icon and Tex_Name are looked up again on every pointer event rather than cached in
        // Start.
        _btnMenu.transform.Find("Img_Icon").GetComponent<Image>().sprite = _hovMenuSprite;
        _btnMenu.transform.Find("Tex_Name").GetComponent<Text>().color = _hovColor;
    }

    void OnMenuExit(BaseEventData eventData)
    {
        _btnMenu.GetComponent<Image>().color = _normenuColor;
        _btnMenu.transform.Find("Img_Icon").GetComponent<Image>().sprite = _norMenuSprite;
        _btnMenu.transform.Find("Tex_Name").GetComponent<Text>().color = _norOrangeColor;
    }

    void OnMenuClick()
    {
        // Each click flips visibility, so two clicks return the drop-down to its previous state.
        _menuBg.SetActive(!_menuBg.activeSelf);
    }

    /// <summary>
    /// 新手指导
    /// </summary>
    void OnUserGuideClick()
    {
        VALREVIO_Events.Send( VALREVIO_Events.EventsType.StartUserGuide );
        // The drop-down closes after the event is sent, so the guide starts with the menu out of
        // the way.
        _menuBg.SetActive(false);
    }

    void OnFirmwareUpgradeClick()
    {
		Debug.Log("jdoe.OnFirmwareUpgradeClick.......................");
        // Upgrade goes ahead only when this value is above 30: for example, 31 sends
        // OpenFirmwareUpgrade, while 30 or less shows the prompt panel instead. The drop-down
        // closes in both cases.
        int phonePower = VALREVIOAndroidMethodManager.GetInstance().unityGetPhonePower();
        _menuBg.SetActive(false);
        if(phonePower>30)
        {
            VALREVIO_Events.Send( VALREVIO_Events.EventsType.OpenFirmwareUpgrade );
        }
        else
        {
            MessageBoxManager.Instance.ShowMessageBox(MessageBoxManager.Instance.FirmwareUpgradePromptPanel);
        }
    }

    void Update()
    {
        // Runs every frame for all four devices, so each icon tracks its device without any event
        // wiring here.
        _hmd.UpdateDeviceInfo();

        _leftCtrl.UpdateDeviceInfo();

        _rightCtrl.UpdateDeviceInfo();

        _baseStation.UpdateDeviceInfo();
    }
}
