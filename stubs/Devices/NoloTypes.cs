// Stand-in for the tracking device SDK's types (device, button and touch ids, pose), for running the launcher's scripts off the headset.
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
