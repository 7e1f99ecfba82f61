// Stand-in for the tracking device SDK's NoloVR_Manager: which controller drives the UI.
public class NoloVR_Manager
{
    public static NoloDeviceType uiDeviceType = NoloDeviceType.RightController;
}
