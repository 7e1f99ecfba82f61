using UnityEngine;

/// <summary>
/// Shows and hides the message boxes. Showing a box turns on its child "BG" rather than the box
/// itself, so a box's own script keeps running while the box is hidden.
/// </summary>
public class MessageBoxManager : MonoBehaviour
{
    public static MessageBoxManager Instance { get; private set; }

    public GameObject PcShouldUpdatePanel;
    public GameObject ExitLancherPanel;
    public GameObject FirmwareUpgradePromptPanel;
    public GameObject PoorNetworkStatusPanel;
    public GameObject toast;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Listens only while enabled, so nothing shows while the message canvas is off, e.g. during
    /// the user guide, which queues PoorNetworkStatus for later.
    /// </summary>
    void OnEnable()
    {
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.PoorNetworkStatus, OnPoorNetworkStatus);
        VALREVIO_Events.Listen(VALREVIO_Events.EventsType.UpgradeToastEvent, OnUpgradeToast);
    }

    void OnDisable()
    {
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.PoorNetworkStatus, OnPoorNetworkStatus);
        VALREVIO_Events.Remove(VALREVIO_Events.EventsType.UpgradeToastEvent, OnUpgradeToast);
    }

    public void ShowMessageBox(GameObject box)
    {
        box.transform.Find("BG").gameObject.SetActive(true);
    }

    public void HideMessageBox(GameObject box)
    {
        box.transform.Find("BG").gameObject.SetActive(false);
    }

    void OnPoorNetworkStatus(params object[] args)
    {
        ShowMessageBox(PoorNetworkStatusPanel);
    }

    /// <summary>
    /// The toast hides itself after its time.
    /// </summary>
    void OnUpgradeToast(params object[] args)
    {
        toast.SetActive(true);
    }
}
