/*
 * Builds and shows the cardboard selection box. UpdateList reads a JSON list from
 * VALREVIOAndroidMethodManager and rebuilds one CardboardPrefab row per entry under content.
 * Update keeps polling until a choice is saved in PlayerPrefs under SetCardboard. During that
 * time, if UnityQueryQudao returns one of two listed values and NoloVR_Plugins returns true for
 * connection index 0, the box reopens each time more than two seconds of connected time build up.
 * ShowSelectBox also marks the saved choice by matching ename.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using ValrevioUtil;

public class CardboardSelectBoxManager : MonoBehaviour
{
    public GameObject bg;
    public MessageBoxManager messageBoxManager;
    public GameObject content;
    public GameObject cardboardPrefab;
    List<CardboardPrefab> prefabs = new List<CardboardPrefab>();
    string jsondata;
    CardboardListResult cardboardList;
    string vrPlatform;
    /// <summary>
    /// Sums only frames in which CheckHistoryInfo sees a connection, so disconnected time does not
    /// count toward the 2-second threshold; it resets to 0 on each reopen.
    /// </summary>
    private float refreshTime;

    void Start()
    {
        vrPlatform = VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao();
        UpdateList();
    }

    void UpdateList()
    {
        jsondata = VALREVIOAndroidMethodManager.GetInstance().UnityGetCardboardHmdList();
        // With a null or empty list, the rows built earlier are left in place.
        if (jsondata == null)
        {
            return;
        }
        cardboardList = JsonUtility.FromJson<CardboardListResult>(jsondata);
        if (cardboardList.fovInfos.Count <= 0)
        {
            return;
        }
        InstantiateCardboard(cardboardList.fovInfos);
    }

    void Update()
    {
        if (!PlayerPrefs.HasKey("SetCardboard"))
        {
            // Start may have got null, so the value is fetched again each frame until it is not
            // null.
            if (vrPlatform == null)
            {
                vrPlatform = VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao();
            }
            if (vrPlatform == "NOLOCARDBOARD" || vrPlatform == "NOLOCARDBOARDTELECOM")
            {
                CheckHistoryInfo();
            }
        }
    }
    void CheckHistoryInfo()
    {
        if (NoloVR_Plugins.GetNoloConnectStatus(0))
        {
            refreshTime += Time.deltaTime;
            if (refreshTime > 2.0f)
            {
                refreshTime = 0;
                ShowSelectBox();
            }
        }
    }
    public void ShowSelectBox()
    {
        messageBoxManager.ShowMessageBox(gameObject);
        UpdateList();
        if (PlayerPrefs.HasKey("SetCardboardMsg"))
        {
            Cardbaord card = JsonUtility.FromJson<Cardbaord>(PlayerPrefs.GetString("SetCardboardMsg"));
            foreach (var item in prefabs)
            {
                if (item.cardbaord.ename == card.ename)
                {
                    item.IsSelect(true);
                }
                else
                {
                    item.IsSelect(false);
                }
            }
        }
    }
    public void HideSelectBox()
    {
        messageBoxManager.HideMessageBox(gameObject);
    }
    public void InstantiateCardboard(List<Cardbaord> list)
    {
        // Old rows are destroyed and dropped from prefabs, so each call leaves only the new set.
        for (int i = 0; i < prefabs.Count;i++)
        {
            Destroy(prefabs[i].gameObject);
        }
        prefabs.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            CardboardPrefab obj = GameObject.Instantiate(cardboardPrefab, content.transform).GetComponent<CardboardPrefab>();
            obj.SetMessage(list[i]);
            prefabs.Add(obj);
        }
    }


}
