using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the connected PC's games, one name per slot. Each child of games is a slot with a
/// "GameName" Text; slots left over are hidden.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject games;

    //当游戏列表有改时，刷新游戏列表
    private bool isNeedChange = false;

    void OnEnable()
    {
        setGameChange();
    }

    void Update()
    {
        if (isNeedChange)
        {
            isNeedChange = false;
            UpdateGames();
        }
    }

    /// <summary>
    /// The list is re-read in the next Update.
    /// </summary>
    public void setGameChange()
    {
        isNeedChange = true;
    }

    /// <summary>
    /// The literal "null" (the bridge's failure answer), an unparsable answer or a missing list all
    /// count as no games.
    /// </summary>
    void UpdateGames()
    {
        string gameDataJson = VALREVIOAndroidMethodManager.GetInstance().UnityGetGameList();
        PCGames gameList = null;
        if (gameDataJson != "null")
        {
            try
            {
                gameList = JsonUtility.FromJson<PCGames>(gameDataJson);
            }
            catch (Exception e)
            {
                Debug.Log("GameManager game list unreadable:" + e.Message);
            }
        }
        int gameCount = (gameList != null && gameList.pcGameInfoList != null) ? gameList.pcGameInfoList.Count : 0;

        for (int i = 0; i < games.transform.childCount; i++)
        {
            GameObject slot = games.transform.GetChild(i).gameObject;
            if (i < gameCount)
            {
                slot.transform.Find("GameName").GetComponent<Text>().text = gameList.pcGameInfoList[i].name;
                slot.SetActive(true);
            }
            else
            {
                slot.SetActive(false);
            }
        }
    }
}
