// Stand-in for the tracking device SDK's NoloVR_Playform: firmware versions as text.
using System.Globalization;

public class NoloVR_Playform
{
    private static NoloVR_Playform instance;

    public static NoloVR_Playform GetInstance()
    {
        if (instance == null)
        {
            instance = new NoloVR_Playform();
        }
        return instance;
    }

    public string getNoloSoftwareVersionInfoByDeviceType(int type)
    {
        return NoloVR_Controller.GetDevice((NoloDeviceType)type).version.ToString(CultureInfo.InvariantCulture);
    }
}
