/*
 * Serializable data holders for one PC's ip and name, and a list of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//pc信息的类，以备以后的扩展需求
[Serializable]
public class PCInfo
{
    public string ip;
    public string name;
}

//pc信息结构体列表
[Serializable]
public class PCInfos
{
    public List<PCInfo> pcInfoList;
}
