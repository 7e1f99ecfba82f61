/// <summary>
/// The main controller. The bridge sends and casts the native index, so the values must match it.
/// </summary>
public enum MainCtrlSetting
{
    Left = 0,
    Right = 1
}
