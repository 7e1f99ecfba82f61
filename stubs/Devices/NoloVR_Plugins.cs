// Stand-in for the tracking device SDK's NoloVR_Plugins: connection state and electricity of each device.
public class NoloVR_Plugins
{
    public static bool GetNoloConnectStatus(NoloDeviceType type)
    {
        return NoloVR_Controller.GetDevice(type).connected;
    }

    public static bool GetNoloConnectStatus(int type)
    {
        return GetNoloConnectStatus((NoloDeviceType)type);
    }

    public static int GetElectricity(int type)
    {
        return NoloVR_Controller.GetDevice((NoloDeviceType)type).electricity;
    }
}
