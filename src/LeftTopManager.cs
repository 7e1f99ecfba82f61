/*
 * Shows the PC connection state in the upper-left panel: a title, a status image, the IP value and
 * a disconnect button, all found by fixed paths in Awake. SetConnectStatus switches between the
 * connected and not-connected displays. A click on the disconnect button is forwarded to
 * menuManager.OnDisConnectPc, so menuManager must be set before a click. Hover handlers swap the
 * button and label colours. The two Obsolete methods drive a different child layout (Title,
 * ConnectImage, Button) through transform.GetChild(0) and keep their own _isConnectPc flag.
 */
using GalvaFen.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LeftTopManager : MonoBehaviour
{
    private Text _tex_Title;
    private Image _img_ConnnectStatus;
    private Text _tex_IpName;
    private Text _tex_IpValue;
    private Button _btn_Disconnect;
    private Text _tex_Disconnect;
    /// <summary>
    /// These are localisation keys passed to LanguageSetUIText rather than display text, and they
    /// can be overridden in the Inspector.
    /// </summary>
    [ SerializeField ] private string _noConnectTitleKey = "left_top_noconnecttitle";
    [ SerializeField ] private string _connectTitleKey = "left_top_connecttitle";
    [ SerializeField ] private string _noIpValue = "left_top_noipvalue";
    [ SerializeField ] private string _disConnectPCKey = "left_menu_top_button_disconnect";

    /// <summary>
    /// Swapped onto _img_ConnnectStatus to mark the not-connected and connected states.
    /// </summary>
    [ SerializeField ] private Sprite _noConnectSprite;
    [ SerializeField ] private Sprite _connectSprite;

    /// <summary>
    /// Hov values are applied by OnEnterDisconnect; nor values are restored by OnExitDisconnect and
    /// by the not-connected branch of SetConnectStatus.
    /// </summary>
    [ SerializeField ] private Color _norButtonColor;
    [ SerializeField ] private Color _hovButtonColor;
    [ SerializeField ] private Color _norTextColor;
    [ SerializeField ] private Color _hovTextColor;
    
    public MenuManager menuManager;
    /// <summary>
    /// Only the Obsolete methods read or write this flag; setConnect uses it to ignore repeated
    /// calls.
    /// </summary>
    private bool _isConnectPc = false;
    void Awake()
    {
        _tex_Title = transform.Find("BG/Tex_Title").GetComponent<Text>();
        _img_ConnnectStatus = transform.Find("BG/Img_ConnectStatus").GetComponent<Image>();
        _tex_IpName = transform.Find("BG/Img_ConnectStatus/Tex_IpName").GetComponent<Text>();
        _tex_IpValue = transform.Find("BG/Img_ConnectStatus/Tex_IpValue").GetComponent<Text>();
        _btn_Disconnect = transform.Find("BG/Img_ConnectStatus/Btn_Disconnect").GetComponent<Button>();
        _tex_Disconnect = _btn_Disconnect.GetComponentInChildren<Text>();
        
        _btn_Disconnect.onClick.AddListener( OnClickDisconnect );
        _btn_Disconnect.gameObject.AddInterfaceEvent(EventTriggerType.PointerEnter, OnEnterDisconnect);
        _btn_Disconnect.gameObject.AddInterfaceEvent(EventTriggerType.PointerExit, OnExitDisconnect);
        // The button stays hidden until SetConnectStatus is called with isConnect true.
        _btn_Disconnect.gameObject.SetActive(false);
        // Only Chinese gets the Chinese title; any other language falls back to the English text.
        if(LanguageManager.Instance.language == Language.Chinese)
        {
            _tex_Title.text = "未连接到PC";
        }
        else
        {
            _tex_Title.text = "Not connected";
        }
        

    }

    /// <summary>
    /// 点击断开连接
    /// </summary>
    void OnClickDisconnect()
    {
        menuManager.OnDisConnectPc();
    }

    /// <summary>
    /// 鼠标进入
    /// </summary>
    /// <param name="data"></param>
    void OnEnterDisconnect( BaseEventData data )
    {
        _btn_Disconnect.GetComponent<Image>().color = _hovButtonColor;
        _tex_Disconnect.color = _hovTextColor;
    }

    /// <summary>
    /// 鼠标离开
    /// </summary>
    /// <param name="data"></param>
    void OnExitDisconnect( BaseEventData data )
    {
        _btn_Disconnect.GetComponent<Image>().color = _norButtonColor;
        _tex_Disconnect.color = _norTextColor;
    }

    /// <summary>
    /// 设置连接状态
    /// </summary>
    /// <param name="isConnect"></param>
    /// <param name="pcInfo"></param>
    public void SetConnectStatus( bool isConnect, PCInfo pcInfo = null )
    {
        if( !isConnect )
        {
            if(LanguageManager.Instance.language == Language.Chinese)
            {
                _tex_Title.text = "未连接到PC";
            }
            else
            {
                _tex_Title.text = "Not connected";
            }
            _img_ConnnectStatus.sprite = _noConnectSprite;
            _tex_IpValue.text = LanguageManager.Instance.LanguageSetUIText(_noIpValue);

            // Colours are reset to normal before hiding, so the button reappears in its normal
            // colours whatever its hover state was when it was hidden.
            _btn_Disconnect.GetComponent<Image>().color = _norButtonColor;
            _tex_Disconnect.color = _norTextColor;
            _btn_Disconnect.gameObject.SetActive(false);
        }
        else
        {
            // A connected status needs PC details; leaving pcInfo at its null default throws
            // ArgumentException before any field of the panel is changed.
            if( pcInfo == null )
                throw new System.ArgumentException( "pcInfo is null" );

            // The title is the PC name followed by the localised suffix; for example, a PC named
            // Desk shows Desk followed by the text for left_top_connecttitle.
            _tex_Title.SetTextWithEllipsis ( pcInfo.name + LanguageManager.Instance.LanguageSetUIText(_connectTitleKey ) );
            _img_ConnnectStatus.sprite = _connectSprite;
            _tex_IpValue.text = pcInfo.ip;
            _btn_Disconnect.gameObject.SetActive( true );
			// The button label is localised again on every connect, so it follows the current
			// language.
			_btn_Disconnect.GetComponentInChildren<Text>().text = LanguageManager.Instance.LanguageSetUIText(_disConnectPCKey);
        }
    }
    
    [System.Obsolete]
    public void setDisConnect()
    {
        _isConnectPc = false;

        if(LanguageManager.Instance.language == Language.Chinese)
        {
            // This path uses hard-coded strings rather than the localisation keys used by
            // SetConnectStatus.
            transform.GetChild(0).Find("Title").GetComponent<Text>().text = "未连接到PC";
            transform.GetChild(0).Find("ConnectImage").GetComponentInChildren<Text>().text = "无ip地址";
        }
        else
        {
            transform.GetChild(0).Find("Title").GetComponent<Text>().text = "Not connected";
            transform.GetChild(0).Find("ConnectImage").GetComponentInChildren<Text>().text = "No ip address";
        }
        
        transform.GetChild(0).Find("Button").gameObject.SetActive(false);
    }

    [System.Obsolete]
    public void setConnect(PCInfo pcInfo)
    {
        // While the flag is set, later calls return at once, so a second PC's info is ignored
        // until setDisConnect clears the flag.
        if(_isConnectPc)return;
        _isConnectPc = true;
        if(LanguageManager.Instance.language == Language.Chinese)
        {
            transform.GetChild(0).Find("Title").GetComponent<Text>().SetTextWithEllipsis(pcInfo.name + "的PC");
            transform.GetChild(0).Find("ConnectImage").GetComponentInChildren<Text>().SetTextWithEllipsis("IP:" + pcInfo.ip);
            transform.GetChild(0).Find("Button/Text").GetComponent<Text>().text = "断开连接";
            transform.GetChild(0).Find("Button/Text").GetComponent<Text>().color = new Color(0.03f, 0.48f, 1f, 1f);
            transform.GetChild(0).Find("Button").gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).Find("Title").GetComponent<Text>().SetTextWithEllipsis(pcInfo.name);
            transform.GetChild(0).Find("ConnectImage").GetComponentInChildren<Text>().SetTextWithEllipsis("IP:" + pcInfo.ip);
            transform.GetChild(0).Find("Button/Text").GetComponent<Text>().text = "Disconnect";
            transform.GetChild(0).Find("Button/Text").GetComponent<Text>().color = new Color(0.03f, 0.48f, 1f, 1f);
            transform.GetChild(0).Find("Button").gameObject.SetActive(true);
        }
       
    }

}
