/// <summary>
/// State shared by the scripts.
/// </summary>
public static class GlobalManager
{
    /// <summary>
    /// Set once the native side reports that a cloud speed-up is running.
    /// </summary>
    public static bool isCloudSpeedUp;
}
