/*
 * Shows one tracked device's connection, battery and firmware state on a UI icon, with a detail
 * panel that appears on hover. Awake finds the child UI elements by path. An outside caller then
 * calls UpdateDeviceInfo repeatedly. Each time the device is connected, that call restyles the
 * icon, fills the panel texts and picks a battery sprite and animation from the plugin's raw power
 * reading. Headset devices have no power image or animator, so every power-related step is skipped
 * for them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class NDeviceStatus : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private enum PowerState {
        Charging,
        Fully,
        Highest,
        High,
        Middle,
        Little,
        Lower,
        None
    }

    /// <summary>
    /// Sprite and colour pairs used for the connected and disconnected looks of the icon and name
    /// text.
    /// </summary>
    [SerializeField]
    private Sprite _norSprite;
    [SerializeField]
    private Sprite _disSprite;
    [SerializeField]
    private Color _norColor = Color.white;
    [SerializeField]
    private Color _disColor;

    private Image _imgDevice;

    private Text _texDeviceName;
    private GameObject _nDeviceInfo;
    private Text _texPowerName;
    private Text _texPowerStatus;
    private Text _texFirmwareName;
    private Text _texFirmwareVersion;
    private Image _imgPowerStatus;
    private Image _imgChargeStatus;
    private Animator _chargingAnim;

    /// <summary>
    /// Keys passed to LanguageManager to get localized strings, not display text themselves.
    /// </summary>
    [SerializeField]
    private string _deviceNameKey;
    [SerializeField]
    private string _deviceDisConnectKey = "device_name_disconnect";
    [SerializeField]
    private string _deviceFirmwareVersionKey = "device_firmware_version";
    [SerializeField]
    private string _deviceNoNeedChargeKey = "device_noneedtocharge";
    [SerializeField]
    private string _deviceChargingKey = "device_charging";
    [SerializeField]
    private string _devicePowerNameKey = "device_powername";
    [SerializeField]
    private string _devicelowpower="device_lowpower";

    /// <summary>
    /// Filled lazily on the first GetPowerStatus call; index 0 to 4 matches the reading bands from
    /// lowest to highest.
    /// </summary>
    private Sprite[] _powerStatusSprites;

    private PowerState _powerState = PowerState.None;

    [SerializeField]
    private NoloDeviceType _deviceType;

    /// <summary>
    /// Animator state names indexed by charging code minus 241, so code 243 plays "power_Middle".
    /// </summary>
    private string[] _animNames=new string[] {
        "power_Lower",
        "power_Little",
        "power_Middle",
        "power_High"
    };

    /// <summary>
    /// Starts at -1 so the first connected call raises it to 0 and passes the modulo test.
    /// </summary>
    private int _index= -1;
    private int _maxIndex = 100;
    private string _currentAnimName;
    
    /// <summary>
    /// Each Find path must exist under this object, or the .gameObject or GetComponent call throws
    /// a NullReferenceException.
    /// </summary>
    private void Awake()
    {
        _imgDevice = GetComponent<Image>();

        _nDeviceInfo = transform.Find("NDeviceInfo").gameObject;
        _texDeviceName = transform.Find("Tex_Name").GetComponent<Text>();
        _texPowerName = transform.Find("NDeviceInfo/Tex_PowerName").GetComponent<Text>();
        _texPowerStatus = transform.Find("NDeviceInfo/Tex_PowerStatus").GetComponent<Text>();
        _texFirmwareName = transform.Find("NDeviceInfo/Tex_FirmwareName").GetComponent<Text>();
        _texFirmwareVersion = transform.Find("NDeviceInfo/Tex_FirmwareVersion").GetComponent<Text>();

        _nDeviceInfo.SetActive(false);

        // For a headset, Img_Power is never looked up, so the power image, charge image and
        // animator stay null.
        if (_deviceType != NoloDeviceType.Headset)
        {
            var imgPowerTransform = transform.Find("Img_Power");
            _imgPowerStatus = imgPowerTransform.GetComponent<Image>();
            _chargingAnim = imgPowerTransform.GetComponent<Animator>();
            // The charge indicator is the first child of Img_Power.
            _imgChargeStatus = imgPowerTransform.GetChild(0).GetComponent<Image>();

            _chargingAnim.enabled = false;
            _imgPowerStatus.enabled = false;
        }
       
    }

    /// <summary>
    /// Only the connected branch refreshes the panel texts. The disconnected branch swaps to the
    /// disconnected look and hides the power visuals.
    /// </summary>
    public void UpdateDeviceInfo()
    {
        if (NoloVR_Plugins.GetNoloConnectStatus(_deviceType))
        {
            _index++;
            // Since _index is reset to -1 after a refresh, the next connected call reaches 0 again
            // and also passes this test.
            if(_index%_maxIndex==0)
            {
                var deviceName = LanguageManager.Instance.LanguageSetUIText(_deviceNameKey);
                _texDeviceName.text = deviceName;
                _texDeviceName.color = _norColor;
                _imgDevice.sprite = _norSprite;

                if (_deviceType != NoloDeviceType.Headset)
                {
                    _imgPowerStatus.enabled = true;
                }

               SettingPowerInfo();

                SettingFirmwareInfo();
                _index = -1;

            }

        }
        else
        {
            _texDeviceName.text = LanguageManager.Instance.LanguageSetUIText(_deviceDisConnectKey);
            _texDeviceName.color = _disColor;
            _imgDevice.sprite = _disSprite;

            if (_deviceType != NoloDeviceType.Headset)
            {
                _imgPowerStatus.enabled = false;
                _chargingAnim.enabled = false;
                _imgChargeStatus.enabled = false;
            }
            // Resetting here makes the first call after reconnecting refresh at once.
            _index = -1;
        }
    }

    /// <summary>
    /// A headset gets its device name and a no-charge message instead of a battery reading.
    /// </summary>
    private void SettingPowerInfo()
    {    
            if (_deviceType == NoloDeviceType.Headset)
            {
                _texPowerName.text = LanguageManager.Instance.LanguageSetUIText(_deviceNameKey);
                _texPowerStatus.text = LanguageManager.Instance.LanguageSetUIText(_deviceNoNeedChargeKey);
            }
            else
            {
                _texPowerName.text = LanguageManager.Instance.LanguageSetUIText(_devicePowerNameKey);
                _texPowerStatus.text = GetPowerStatus(_deviceType);
            }           
    }

    private void SettingFirmwareInfo()
    {
        _texFirmwareName.text = LanguageManager.Instance.LanguageSetUIText(_deviceFirmwareVersionKey);
        // The device type is passed as its integer value to the platform query.
        string firmwareVersion = NoloVR_Playform.GetInstance().getNoloSoftwareVersionInfoByDeviceType((int)_deviceType);
      
        if (_deviceType == NoloDeviceType.LeftController || _deviceType == NoloDeviceType.RightController)
        {
            _texFirmwareVersion.text = firmwareVersion;
        }else
        {
            _texFirmwareVersion.text = firmwareVersion;

        }

    }
   
    /// <summary>
    /// Sets the power sprite, the charge animation and the charge image as side effects, and
    /// returns only the status text. It requires the power image and animator, so it must never run
    /// for a headset.
    /// </summary>
    private string GetPowerStatus(NoloDeviceType type)
    {
        if (_powerStatusSprites == null)
        {
            _powerStatusSprites = new Sprite[5];

            _powerStatusSprites[0] = Resources.Load<Sprite>("1.19/UI/ic-battery-0");
            _powerStatusSprites[1] = Resources.Load<Sprite>("1.19/UI/ic-battery-1");
            _powerStatusSprites[2] = Resources.Load<Sprite>("1.19/UI/ic-battery-2");
            _powerStatusSprites[3] = Resources.Load<Sprite>("1.19/UI/ic-battery-3");
            _powerStatusSprites[4] = Resources.Load<Sprite>("1.19/UI/ic-battery-4");
        }

        // Readings 241 to 244 give the charging display. Reading 245 shows the top sprite with
        // "100%". Any other value is treated as a percentage.
        var electricity =NoloVR_Plugins.GetElectricity((int)type);
        string powerStatus = string.Empty;
        switch (electricity)
        {
            case 241:
                _imgPowerStatus.sprite = _powerStatusSprites[0];
                powerStatus = LanguageManager.Instance.LanguageSetUIText(_deviceChargingKey);
                _chargingAnim.enabled = true;
                // Animator.Play takes a state name, so these strings must match states in the
                // attached controller.
                _chargingAnim.Play(_animNames[0]);               
                _imgChargeStatus.enabled = true;
                break;
            case 242:
                _imgPowerStatus.sprite = _powerStatusSprites[1];
                powerStatus = LanguageManager.Instance.LanguageSetUIText(_deviceChargingKey);
                _chargingAnim.enabled = true;
                _chargingAnim.Play(_animNames[1]);
                _imgChargeStatus.enabled = true;
                break;
            case 243:
                _imgPowerStatus.sprite = _powerStatusSprites[2];
                powerStatus = LanguageManager.Instance.LanguageSetUIText(_deviceChargingKey);
                _chargingAnim.enabled = true;
                _chargingAnim.Play(_animNames[2]);
                _imgChargeStatus.enabled = true;
                break;
            case 244:
                _imgPowerStatus.sprite = _powerStatusSprites[3];
                powerStatus = LanguageManager.Instance.LanguageSetUIText(_deviceChargingKey);
                _chargingAnim.enabled = true;
                _chargingAnim.Play(_animNames[3]);
                _imgChargeStatus.enabled = true;
                break;
            case 245:
                _imgPowerStatus.sprite = _powerStatusSprites[4];
                powerStatus = "100%";
                break;
            // Bands run over the ranges 76–100, 51–75, 26–50 and 9–25. For example, 60 selects
            // sprite 3 and returns "60%". Everything else, including 0–8, negatives and values
            // above 100 that are not 241–245, shows sprite 0 and the low-power text.
            default:
                if (electricity > 75 && electricity <= 100)
                {
                    _imgPowerStatus.sprite = _powerStatusSprites[4];
                    _powerState = PowerState.Highest;
                    powerStatus = electricity.ToString() + "%";
                }else if(electricity > 50 && electricity <= 75)
                {
                    _imgPowerStatus.sprite = _powerStatusSprites[3];
                    _powerState = PowerState.High;
                    powerStatus = electricity.ToString() + "%";
                }else if (electricity > 25 && electricity <= 50)
                {
                    _imgPowerStatus.sprite = _powerStatusSprites[2];
                    _powerState = PowerState.Middle;
                    powerStatus = electricity.ToString() + "%";
                }
                else if (electricity > 8 && electricity <= 25)
                {
                    _imgPowerStatus.sprite = _powerStatusSprites[1];
                    _powerState = PowerState.Little;
                    powerStatus = electricity.ToString() + "%";
                }
                else
                {
                    _imgPowerStatus.sprite = _powerStatusSprites[0];
                    _powerState= PowerState.Lower;
                    powerStatus = LanguageManager.Instance.LanguageSetUIText(_devicelowpower);
                }
                _chargingAnim.enabled = false;
                _imgChargeStatus.enabled = false;
                break;
        }

        return powerStatus;
    }


    /// <summary>
    /// The panel opens only while the device is connected, but OnPointerExit hides it in every
    /// case.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!NoloVR_Plugins.GetNoloConnectStatus(_deviceType)) return;
        _nDeviceInfo.SetActive(true);
    }


    public void OnPointerExit(PointerEventData eventData)
    {
        _nDeviceInfo.SetActive(false);
    }
}
