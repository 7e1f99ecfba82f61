using NoloClientCSharp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// check the nolo devices software version, if it doesn't match,then show this panel
/// 检测当前nolo的外设版本，如果不匹配的话显示该panel
/// </summary>
public class NoloDeviceSameVersionCheckMessageBox : MonoBehaviour
{
    public Button knowsButton;
    public MessageBoxManager messageBoxManager;
    public GameObject BG;

    [SerializeField] private Color norColor, hovColor;
    /// <summary>
    /// Set when the versions match, and cleared when a later check finds a mismatch.
    /// </summary>
    private bool hideNoloDeviceSameVersionCheckMessageBox;

    private void Awake()
    {
        // Hover changes the label colour, and click hides the box through the manager.
        EventTriggerListener.Get(knowsButton.gameObject).onEnter = KnowsButtonEnter;
        EventTriggerListener.Get(knowsButton.gameObject).onExit = KnowsButtonExit;
        EventTriggerListener.Get(knowsButton.gameObject).onClick = KnowsButtonClick;
    }
    private void Update()
    {
        // Hiding only the box's BG keeps this Update running, so later checks still happen.
        if (hideNoloDeviceSameVersionCheckMessageBox) messageBoxManager.HideMessageBox(gameObject);


        //  every 600 frames check if the device version is same or not
        //  每六百帧检测一次设备版本是否一致
        if (((Time.frameCount + 1) % 600) == 0)
        {
            Debug.Log("todo nolo devices software version check");
            // Runs on frames 599, 1199 and so on. A true result shows the box, and a false one
            // sets the hide flag.
            if (ShowCheckNoloSoftwareVersion())
            {
                hideNoloDeviceSameVersionCheckMessageBox = false;
                messageBoxManager.ShowMessageBox(gameObject);
            }
            else
            {
                hideNoloDeviceSameVersionCheckMessageBox = true;
            }
        }
    }


    #region BUtton events 

    public void KnowsButtonEnter(GameObject obj)
    {
        // Requires a child named "Text" that has a Text component.
        obj.transform.Find("Text").GetComponent<Text>().color = hovColor;
    }

    public void KnowsButtonClick(GameObject obj)
    {
        //  hide self ,means know the message this box is tipping
        messageBoxManager.HideMessageBox(gameObject);
    }

    public void KnowsButtonExit(GameObject obj)
    {
        obj.transform.Find("Text").GetComponent<Text>().color = norColor;
    }
    #endregion


    #region paivate method

    /// <summary>
    /// check the software version of devices
    /// 检测所有设备的软件版本是否一至
    /// </summary>
    private bool ShowCheckNoloSoftwareVersion()
    {
        // Versions arrive as floats, so every comparison below uses a 0.001 tolerance instead of
        // ==.
        float headInfo = NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.Hmd);
        float leftCtrInfo = NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.LeftController);
        float rightCtrInfo = NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.RightController);
        float baseStationCtr = NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.BaseStation);
        //该数值为客户端的关键值，主要检验是否为客户端
        if (Mathf.Abs(headInfo - 2.4f) > 0.001f) return false;

        //  假如以上任何一个没获取到的话，说明设备出问题了，不显示该提示
        if (Mathf.Abs(headInfo) < 0.001f || Mathf.Abs(leftCtrInfo) < 0.001f || Mathf.Abs(rightCtrInfo) < 0.001f || Mathf.Abs(baseStationCtr) < 0.001f)
            return false;
        //  nolo 最新发行的版本设备的版本
        if (Mathf.Abs(headInfo - 2.4f) < 0.001f && Mathf.Abs(leftCtrInfo - 2.5f) < 0.001f &&
            Mathf.Abs(rightCtrInfo - 2.5f) < 0.001f && Mathf.Abs(baseStationCtr - 3.2f) < 0.001f)
            return false;
        //  nolo上一个发行的版本设备的版本
        if (Mathf.Abs(headInfo - 2.3f) < 0.001f && Mathf.Abs(leftCtrInfo - 2.4f) < 0.001f &&
            Mathf.Abs(rightCtrInfo - 2.4f) < 0.001f && Mathf.Abs(baseStationCtr - 3.1f) < 0.001f)
            return false;
        //nolo上一个或者上上个发行得版本设备的版本
        if ((Mathf.Abs(headInfo - 2.2f) < 0.001f || Mathf.Abs(headInfo - 1.2f) < 0.001f) && Mathf.Abs(leftCtrInfo - 2.3f) < 0.001f &&
            Mathf.Abs(rightCtrInfo - 2.3f) < 0.001f && Mathf.Abs(baseStationCtr - 3.0f) < 0.001f)
            return false;
        //nolo上一个或者上上个发行得版本设备的版本
        if (Mathf.Abs(headInfo - 2.1f) < 0.001f && Mathf.Abs(leftCtrInfo - 2.2f) < 0.001f &&
            Mathf.Abs(rightCtrInfo - 2.2f) < 0.001f && Mathf.Abs(baseStationCtr - 2.1f) < 0.001f)
            return false;
        //nolo上一个或者上上个发行得版本设备的版本
        if ((Mathf.Abs(headInfo - 2.0f) < 0.001f || Mathf.Abs(headInfo - 1.1f) < 0.001f) && (Mathf.Abs(leftCtrInfo - 2.1f) < 0.001f || Mathf.Abs(leftCtrInfo - 1.2f) < 0.001f) && (Mathf.Abs(rightCtrInfo - 2.1f) < 0.001f || Mathf.Abs(rightCtrInfo - 1.2f) < 0.001f) && (Mathf.Abs(baseStationCtr - 2.0f) < 0.001f || Mathf.Abs(baseStationCtr - 1.0f) < 0.001f))
            return false;

        // Reached only when the HMD is at 2.4 and the other devices do not match the
        // 2.4/2.5/2.5/3.2 set.
        return true;
    }
    #endregion
}
