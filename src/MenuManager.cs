/*
 * Switches between a disconnected panel listing PCs and a connected panel listing games, driven by
 * button clicks and by string messages. Awake asks the native layer for a fresh game list and
 * wires each PC button to OnClickPc. A click copies that button's name and IP into pcInfo, and
 * after 0.2 s asks to connect on port 10001 and swaps the panels. onAndroidMsg maps each message
 * name to panel swaps, list refreshes or VALREVIO_Events broadcasts. The disconnect methods send a
 * request to pcInfo.ip and then replay "DisConnectIpSuccess" locally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Needs a GameManager component, used for the "GameChange" refresh.
    /// </summary>
    public GameObject connectedMenu;
    /// <summary>
    /// Needs a PcManager component; its "PCMenu" child holds the PC buttons.
    /// </summary>
    public GameObject noConnectedMenu;
    public GameObject LeftTopMenu;
    public GameObject LeftButtomMenu;
    /// <summary>
    /// Set true on "ConnectIpSuccess" and false in Awake and on "DisConnectIpSuccess".
    /// </summary>
    private bool isConnect = false;

    /// <summary>
    /// Holds the last clicked PC; the disconnect methods reuse its IP.
    /// </summary>
    public PCInfo pcInfo;
    string pcName;

    /// <summary>
    /// While it is active, it must carry a UserGuideManager, which is also given poor-network
    /// events.
    /// </summary>
    public GameObject canvasUserGuide;

    private void Awake()
    {
        VALREVIOAndroidMethodManager.GetInstance().RequestFreshGameList();
        isConnect = false;
        // Only the children of the child named "PCMenu" become clickable; other children are
        // skipped, and using = replaces any earlier onClick handler.
        foreach (Transform child in noConnectedMenu.transform)
        {
            if (child.gameObject.name == "PCMenu")
            {
                foreach (Transform subchild in child.transform)
                {
                    EventTriggerListener.Get(subchild.gameObject).onClick = OnClickPc;
                }
            }
        }

        // Awake runs once, so DebugLog is subscribed once and logs the "PoorNetworkStatus"
        // message.
        debugMessageAction += DebugLog;
    }

    /// <summary>
    /// Runs on each enable, so the PC list is rebuilt every time the menu shows.
    /// </summary>
    private void OnEnable()
    {
        Debug.Log("menumanager OnEnable StartCoroutine");
        StartCoroutine(UpdatePcList());
    }

    private void Update()
    {
    }

    /// <summary>
    /// The refresh itself is a plain call; the 0.1 s wait only delays the log line.
    /// </summary>
    IEnumerator UpdatePcList()
    {
        noConnectedMenu.GetComponent<PcManager>().setPcChange();
        yield return new WaitForSeconds(0.1f);
        Debug.Log("menumanager IEnumerator 5s");
    }

    /// <summary>
    /// obj needs an Animator plus children named "PCName" and "PCIp" with Text components, whose
    /// text becomes pcInfo.
    /// </summary>
    public void OnClickPc(GameObject obj)
    {
        obj.GetComponent<Animator>().SetBool("OnExit", true);

        Debug.Log("=================MenuManager:OnClickPc:" + obj.name);
        pcInfo.name = obj.transform.Find("PCName").GetComponent<Text>().text;
        pcInfo.ip = obj.transform.Find("PCIp").GetComponent<Text>().text;
        Debug.Log("text:" + pcInfo.name + " " + pcInfo.ip);
        obj.GetComponent<Animator>().SetBool("OnExit", true);
        obj.GetComponent<Animator>().SetTrigger("Normal");
        StartCoroutine(IERequestConnectPC(obj));
    }


    /// <summary>
    /// The panels swap right after the request, without waiting for "ConnectIpSuccess"; that
    /// message later swaps them too, but the activeSelf checks make the repeat harmless.
    /// </summary>
    IEnumerator IERequestConnectPC(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        VALREVIOAndroidMethodManager.GetInstance().RequestConnectPC(pcInfo.ip, 10001, pcInfo.name);

        if (noConnectedMenu.activeSelf)
        {
            noConnectedMenu.SetActive(false);
        }
        if (!connectedMenu.activeSelf)
        {
            connectedMenu.SetActive(true);
        }
    }

    public void OnClickGame(GameObject obj)
    {
        Debug.Log("=================MenuManager:OnClickGame" + obj.name);
    }

    /// <summary>
    /// Names are matched exactly and case-sensitively, one branch per name; an unknown name does
    /// nothing.
    /// </summary>
    void onAndroidMsg(string type)
    {
        if (string.Equals(type, "ConnectIpSuccess"))
        {
            isConnect = true;
            if (noConnectedMenu.activeSelf)
            {
                noConnectedMenu.SetActive(false);
            }
            if (!connectedMenu.activeSelf)
            {
                connectedMenu.SetActive(true);
            }
            // A new PCInfo is filled from the native side's current connection rather than from
            // pcInfo, so the top bar shows what the native side reports.
            PCInfo pinfo = new PCInfo();

            pinfo.name = VALREVIOAndroidMethodManager.GetInstance().UnityCurrentConnectPCName();
            pinfo.ip = VALREVIOAndroidMethodManager.GetInstance().UnityCurrentConnectIP();

            LeftTopMenu.GetComponent<LeftTopManager>().SetConnectStatus(true, pinfo);
            Debug.Log("【ConnectIpSuccess回调通知】");
        }
        else if (string.Equals(type, "DisConnectIpSuccess"))
        {

            Debug.Log("【DisConnectIpSuccess回调通知】");
            isConnect = false;
            if (!noConnectedMenu.activeSelf)
            {
                noConnectedMenu.SetActive(true);
            }
            if (connectedMenu.activeSelf)
            {
                connectedMenu.SetActive(false);
            }
            // Passing null clears the connection shown in the top bar.
            LeftTopMenu.GetComponent<LeftTopManager>().SetConnectStatus(false, null);
            noConnectedMenu.GetComponent<PcManager>().setPcChange();
        }
        else if (string.Equals(type, "PcChange"))
        {
            Debug.Log("【PcChange回调通知】");
            noConnectedMenu.GetComponent<PcManager>().setPcChange();
        }
        else if (string.Equals(type, "GameChange"))
        {
            Debug.Log("【GameChange回调通知】");
            connectedMenu.GetComponent<GameManager>().setGameChange();
        }
        else if (string.Equals(type, "NetWorkChange"))
        {
            Debug.Log("【NetWorkChange回调通知】");
            // The warning box only shows for an exact "2.4G" answer, but the Wi-Fi refresh runs on
            // every network change.
            if (VALREVIOAndroidMethodManager.GetInstance().UnityGetWifiFrequency() == "2.4G")
            {
                VALREVIO_Events.Send(VALREVIO_Events.EventsType.ShowWifiMessageBox);
            }
            noConnectedMenu.GetComponent<PcManager>().setWifiChange();
        }
        else if (string.Equals(type, "PCRequestConnectSuccess"))
        {
            Debug.Log("【PCRequestConnectSuccess回调通知】");
        }
        else if (string.Equals(type, "PCRequestDisConnectSuccess"))
        {
            Debug.Log("【PCRequestDisConnectSuccess回调通知】");
        }
        else if (string.Equals(type, "UserBackEvent"))
        {
            Debug.Log("【UserBackEvent回调通知】");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.ExitGALVAFEN);
        }
        else if (string.Equals(type, "UserExitUnityEvent"))
        {
            Debug.Log("【UserExitUnityEvent回调通知】");
            SvrManager.Instance.OnDestroy();
        }
        else if (string.Equals(type, "PowerLowUnityEvent"))
        {
            Debug.Log("【PowerLowUnityEvent回调通知】");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.DeviceLowPower);
        }
        else if (string.Equals(type, "HotFixPatchReceived"))
        {
            Debug.Log("【HotFixPatchReceived callback】");
            // Loads the "upgrade" scene at once, which replaces the current scene.
            UnityEngine.SceneManagement.SceneManager.LoadScene("upgrade");
        }
        else if (string.Equals(type, "ShowCloudSpeedup"))
        {
            Debug.Log("ShowCloudSpeedup");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.ShowCloudSpeedup);
        }
        else if (string.Equals(type, "CloudSpeedupDoing"))
        {
            Debug.Log("CloudSpeedupDoing");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.CloudSpeedupDoing);
            // Only this branch sets the flag; none of the branches here clear it.
            GlobalManager.isCloudSpeedUp = true;
        }
        else if (string.Equals(type, "CloudSpeedupSuccess"))
        {
            Debug.Log("CloudSpeedupSuccess");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.CloudSpeedupSuccess);
        }
        else if (string.Equals(type, "CloudSpeedupFailCanRetry"))
        {
            Debug.Log("CloudSpeedupFailCanRetry");
            // The bool sent with the fail event says whether a retry is allowed: true here, false
            // for "CloudSpeedupFailCanNotRetry".
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.CloudSpeedupFail, true);
        }
        else if (string.Equals(type, "CloudSpeedupFailCanNotRetry"))
        {
            Debug.Log("CloudSpeedupFailCanNotRetry");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.CloudSpeedupFail, false);
        }
        else if (string.Equals(type, "PoorNetworkStatus"))
        {
            debugMessageAction?.Invoke("PoorNetworkStatus");
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.PoorNetworkStatus);
            if (canvasUserGuide.activeSelf)
                canvasUserGuide.GetComponent<UserGuideManager>().AddCacheEvent(VALREVIO_Events.EventsType.PoorNetworkStatus);
        }
        else if (string.Equals(type, "PcShouldUpdate"))
        {
            MessageBoxManager.Instance.ShowMessageBox(MessageBoxManager.Instance.PcShouldUpdatePanel);
        }
        else if (type.Contains("onAndroidFireWallMsg"))
        {
            string[] orders = type.Split('|');
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.AndroidFireWallMsg, orders[1]);
        }
        else if (string.Equals(type, "HardWareUpdating"))
        {
            VALREVIO_Events.Send(VALREVIO_Events.EventsType.UpgradeToastEvent);
        }
    }

    /// <summary>
    /// Like the overload without an argument, but also logs obj's name, so obj must not be null.
    /// </summary>
    public void OnDisConnectPc(GameObject obj)
    {
        Debug.Log("=================MenuManager:OnDisConnectPc" + obj.name);
        VALREVIOAndroidMethodManager.GetInstance().RequestDisConnectPc(pcInfo.ip, 10001);
        // Resets the UI at once, without waiting for confirmation of the disconnect.
        onAndroidMsg("DisConnectIpSuccess");
    }

    public void OnDisConnectPc()
    {
        VALREVIOAndroidMethodManager.GetInstance().RequestDisConnectPc(pcInfo.ip, 10001);
        onAndroidMsg("DisConnectIpSuccess");
    }

    // 测试日志事件
    private event Action<string> debugMessageAction;

    // 测试日志回调
    private void DebugLog(string message)
    {
        Debug.Log(message);
    }
}
