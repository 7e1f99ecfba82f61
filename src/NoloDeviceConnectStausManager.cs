/*
 * Shows the connection state of a headset, two controllers and a base station on four buttons and
 * text labels. Start marks all four as not connected. After that, every 120th frame UpdateUI polls
 * NoloVR_Plugins for each device in turn. A connected device gets an interactable button and a
 * label built from NoloClientSo data, while a disconnected one is reset by its own Clear method.
 * GetHourByElectricityNumber turns a raw battery number into half-hour steps of remaining time.
 */
using NoloClientCSharp;
using UnityEngine;
using UnityEngine.UI;

public class NoloDeviceConnectStausManager : MonoBehaviour
{
    public Button hmdBtn, leftCtrBtn, rightCtrBtn, baseStationCtrBtn;
    public Text hmdText, leftCtrText, rightCtrText, baseStationCtrText;

    // Use this for initialization
    private void Start()
    {
       CleanStatus();
    }

    // Update is called once per frame
    private void Update()
    {
        // Polls every 120 frames instead of every frame, so the labels keep their last values in
        // between; Start has already set the not-connected state before the first poll.
        if(Time.frameCount % 120 == 0)
            UpdateUI();
    }

    private void UpdateUI()
    {
        if (NoloVR_Plugins.GetNoloConnectStatus(NoloDeviceType.Hmd))
        {
            hmdBtn.interactable = true;
            // The software version number is appended straight after the connected label, with no
            // separator.
            hmdText.text = "已连接" + NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.Hmd);
        }
        else
        {
            // CleanStatus resets all four devices, not only the headset; the blocks below then set
            // any connected controllers and base station again within this same call.
            CleanStatus();
        }


        if (NoloVR_Plugins.GetNoloConnectStatus(NoloDeviceType.LeftController))
        {
            leftCtrBtn.interactable = true;
            // Like the right controller and base station, the left controller shows its number as hours.
            int leftCtrNum = NoloClientSo.GetElectricityNumberByDeviceType(NoloDeviceType.LeftController);
            leftCtrText.text = "剩" + GetHourByElectricityNumber(NoloDeviceType.LeftController, leftCtrNum) + "小时" + NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.LeftController);
        }
        else
        {
            ClearLeftCtr();
        }


        if (NoloVR_Plugins.GetNoloConnectStatus(NoloDeviceType.RightController))
        {
             rightCtrBtn.interactable = true;
            int rightCtrNum = NoloClientSo.GetElectricityNumberByDeviceType(NoloDeviceType.RightController);
             rightCtrText.text = "剩" + GetHourByElectricityNumber(NoloDeviceType.RightController, rightCtrNum) + "小时" + NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.RightController);
        }
        else
        {
            ClearRightCtr();
        }


        if (NoloVR_Plugins.GetNoloConnectStatus(NoloDeviceType.BaseStation))
        {
            baseStationCtrBtn.interactable = true;
            int baseStationNum = NoloClientSo.GetElectricityNumberByDeviceType(NoloDeviceType.BaseStation);
            baseStationCtrText.text = "剩" + GetHourByElectricityNumber(NoloDeviceType.BaseStation, baseStationNum) + "小时" + NoloClientSo.GetNoloSoftwareVersionByDeviceType(NoloDeviceType.BaseStation);
        }
        else
        {
            ClearBasestation();
        }
    }

    /// <summary>
    /// Rounds the battery number up to whole half-hour steps and caps the count. Controllers use 7
    /// per half hour, up to 14 steps (7 hours): 50 gives (50+6)/7 = 8, i.e. 4.0 hours, and 100
    /// gives 15, capped to 14. Any other type, including the headset, returns 0.
    /// </summary>
    private float GetHourByElectricityNumber(NoloDeviceType type, int number)
    {
        int halfHours = 0;
        float hours = 0f;

        switch (type)
        {
            case NoloDeviceType.LeftController:
                halfHours = (number + 6) / 7;
                if (halfHours > 14) halfHours = 14;
                hours = halfHours * 0.5f;
                break;
            case NoloDeviceType.RightController:
                halfHours = (number + 6) / 7;
                if (halfHours > 14) halfHours = 14;
                hours = halfHours * 0.5f;
                break;
            case NoloDeviceType.BaseStation:
                // The base station uses 13 per half hour, up to 8 steps (4 hours); 30 gives 42/13
                // = 3, i.e. 1.5 hours.
                halfHours = (number + 12) / 13;
                if (halfHours > 8) halfHours = 8;
                hours = halfHours * 0.5f;
                break;
            default:
                break;
        }
        return hours;
    }


    private void CleanStatus()
    {
        ClearHmd();
        ClearLeftCtr();
        ClearRightCtr();
        ClearBasestation();
    }

    private void ClearHmd()
    {
        hmdBtn.interactable = false;
        hmdText.text = "未连接";
    }

    private void ClearLeftCtr()
    {
        leftCtrBtn.interactable = false;
        leftCtrText.text = "未连接";
    }

    private void ClearRightCtr()
    {
        rightCtrBtn.interactable = false;
        rightCtrText.text = "未连接";
    }

    private void ClearBasestation()
    {
        baseStationCtrBtn.interactable = false;
        baseStationCtrText.text = "未连接";
    }
}
