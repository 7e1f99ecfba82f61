// Stand-in for the tracking device SDK's types and queries (ids, pose, NoloVR_Manager, NoloVR_Plugins, NoloVR_Playform, NoloClientSo), read from the devices the host sets.
using System.Globalization;
using UnityEngine;

public enum NoloDeviceType
{
    Hmd = 0,
    Headset = 0,
    LeftController = 1,
    RightController = 2,
    BaseStation = 3
}

public enum NoloButtonID
{
    TouchPad,
    Trigger,
    Menu,
    System,
    Grip,
    DoubleClickSystem,
    DoubleClickMenu
}

public enum NoloTouchID
{
    TouchPad
}

public struct Nolo_Transform
{
    public Vector3 pos;
    public Quaternion rot;
}

public class NoloVR_Manager
{
    public static NoloDeviceType uiDeviceType = NoloDeviceType.RightController;
}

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

public class NoloVR_Playform
{
    private static readonly NoloVR_Playform instance = new NoloVR_Playform();

    public static NoloVR_Playform GetInstance()
    {
        return instance;
    }

    public string getNoloSoftwareVersionInfoByDeviceType(int type)
    {
        return NoloVR_Controller.GetDevice((NoloDeviceType)type).version.ToString(CultureInfo.InvariantCulture);
    }
}

namespace NoloClientCSharp
{
    public static class NoloClientSo
    {
        public static float GetNoloSoftwareVersionByDeviceType(NoloDeviceType type)
        {
            return NoloVR_Controller.GetDevice(type).version;
        }

        public static int GetElectricityNumberByDeviceType(NoloDeviceType type)
        {
            return NoloVR_Controller.GetDevice(type).electricity;
        }
    }
}
