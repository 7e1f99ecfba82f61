using System.Collections.Generic;

/// <summary>
/// Static event hub. Scripts listen for an event type, and any script can send it with arguments.
/// </summary>
public static class VALREVIO_Events
{
    public enum EventsType
    {
        StartUserGuide,
        EndUserGuide,
        NOLODeviceConnect,
        TurnAround,
        VedioFinshed,
        OpenFirmwareUpgrade,
        CloseFirmwareUpgrade,
        ShowWifiMessageBox,
        HideWifiMessageBox,
        ExitGALVAFEN,
        DeviceLowPower,
        ShowCloudSpeedup,
        CloudSpeedupDoing,
        CloudSpeedupSuccess,
        CloudSpeedupFail,
        PoorNetworkStatus,
        AndroidFireWallMsg,
        UpgradeToastEvent
    }

    public delegate void Handler(params object[] args);

    private static Dictionary<EventsType, List<Handler>> handlers = new Dictionary<EventsType, List<Handler>>();

    public static void Listen(EventsType type, Handler handler)
    {
        List<Handler> list;
        if (!handlers.TryGetValue(type, out list))
        {
            list = new List<Handler>();
            handlers[type] = list;
        }
        list.Add(handler);
    }

    /// <summary>
    /// Removes one registration of the handler; a handler that was never added is ignored.
    /// </summary>
    public static void Remove(EventsType type, Handler handler)
    {
        List<Handler> list;
        if (handlers.TryGetValue(type, out list))
        {
            list.Remove(handler);
        }
    }

    /// <summary>
    /// Calls the handlers listening when the send starts. A handler added or removed during the
    /// send does not change who is called by it.
    /// </summary>
    public static void Send(EventsType type, params object[] args)
    {
        List<Handler> list;
        if (!handlers.TryGetValue(type, out list))
        {
            return;
        }
        foreach (Handler handler in list.ToArray())
        {
            handler(args);
        }
    }
}
