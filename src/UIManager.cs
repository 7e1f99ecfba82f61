/*
 * Switches the main scene between the user-guide canvas and the four regular canvases, and toggles
 * a firmware panel inside the middle canvas. Start chooses the first layout from the channel
 * string and two PlayerPrefs keys, and four listeners registered in OnEnable drive later switches.
 * Each frame, Update keeps the object at the base station's height. Until the guide has been
 * started once, it also starts the guide when a NOLO connection appears and the with-NOLO key is
 * still absent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 此脚本主要管理主场景UI界面的切换，逻辑简单
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject canvasUserGuide;
    public GameObject canvasLeft;
    public GameObject canvasMiddle;
    public GameObject canvasMessagebox;
    public GameObject canvasRight;

    /// <summary>
    /// Latches true once Update has started the guide or the channel is NOLO_X1, after which Update
    /// only follows the base station height.
    /// </summary>
    private bool isDoUserGuide;

    private string vrPlatform;

    void Start()
    {
        vrPlatform = VALREVIOAndroidMethodManager.GetInstance().UnityGetQudao();
        // On this channel the guide is skipped outright, and setting the flag first also keeps
        // Update from starting it later.
        if (vrPlatform == "NOLO_X1")
        {
            isDoUserGuide = true;
            EndUserGuide();
            return;
        }

        // Any combination with either key stored ends the guide; only when neither key exists is
        // the StartUserGuide event sent, which reaches StartUserGuide below through the listener
        // added in OnEnable.
        if (PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITH_NOLO"))
        {
            if (PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITHOUT_NOLO"))
            {
                EndUserGuide();
            }
            else
            {
                EndUserGuide();
            }
        }
        else
        {
            if (PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITHOUT_NOLO"))
            {
                EndUserGuide();
            }
            else
            {
                VALREVIO_Events.Send(VALREVIO_Events.EventsType.StartUserGuide);
            }
        }
        
    }

    private void OnEnable()
    {
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.EndUserGuide, EndUserGuide);
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.StartUserGuide, StartUserGuide);
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.CloseFirmwareUpgrade, CloseFirmwareUpgrade);
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.OpenFirmwareUpgrade, OpenFirmwareUpgrade);
    }

    private void OnDisable()
    {
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.EndUserGuide, EndUserGuide);
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.StartUserGuide, StartUserGuide);
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.CloseFirmwareUpgrade, CloseFirmwareUpgrade);
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.OpenFirmwareUpgrade, OpenFirmwareUpgrade);
    }

    void Update()
    {
        Nolo_Transform tran = NoloVR_Controller.GetDevice(NoloDeviceType.BaseStation).GetPose();
        // Only y follows the base station while x and z stay zero, and this runs before the early
        // return so it continues after the guide.
        transform.localPosition = new Vector3(0f, tran.pos.y, 0f);

        if (isDoUserGuide)
            return;

        if (!PlayerPrefs.HasKey("GALVAFEN_USER_GUIDE_WITH_NOLO"))
        {
            if (NoloVR_Plugins.GetNoloConnectStatus(0))
            {
                isDoUserGuide = true;
                VALREVIO_Events.Send(VALREVIO_Events.EventsType.StartUserGuide);
            }
        }
    }

    /// <summary>
    /// 开启用户指导
    /// </summary>
    private void StartUserGuide(params object[] args)
    {
        canvasLeft.SetActive(false);
        canvasMiddle.SetActive(false);
        canvasMessagebox.SetActive(false);
        canvasRight.SetActive(false);
        canvasUserGuide.SetActive(true);

        VALREVIO_Events.Send(VALREVIO_Events.EventsType.HideWifiMessageBox);
    }

    /// <summary>
    /// 结束用户指导
    /// </summary>
    private void EndUserGuide(params object[] args)
    {
        canvasUserGuide.SetActive(false);
        canvasLeft.SetActive(true);
        canvasMiddle.SetActive(true);
        canvasMessagebox.SetActive(true);
        canvasRight.SetActive(true);
    }
    private void OpenFirmwareUpgrade(params object[] args)
    {
        // Transform.Find returns null when the path does not exist under canvasMiddle, so renaming
        // BG or FirmwarePanel makes this line throw.
        canvasMiddle.transform.Find("BG/FirmwarePanel").gameObject.SetActive(true);
    }
    private void CloseFirmwareUpgrade(params object[] args)
    {
        canvasMiddle.transform.Find("BG/FirmwarePanel").gameObject.SetActive(false);
    }
}
