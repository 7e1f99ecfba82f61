// Stand-in for the tracking device SDK's native client (NoloClientCSharp.NoloClientSo): firmware version and electricity number per device.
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
