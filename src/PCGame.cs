/*
 * JsonUtility-serializable records: PCGame holds one game's string fields, and PCGames wraps a
 * list of them.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class PCGame
{
    public string imgUrl;
    public string name;
    public string gameCode;
    public string sorted;
    public string url;
}

[System.Serializable]
public class PCGames
{
    public System.Collections.Generic.List<PCGame> pcGameInfoList;
}
