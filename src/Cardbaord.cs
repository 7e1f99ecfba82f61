using System;

/// <summary>
/// One cardboard headset model; JsonUtility maps fields by name, so they must match the JSON keys.
/// </summary>
[Serializable]
public class Cardbaord
{
    public string cname;
    public string ename;
}
