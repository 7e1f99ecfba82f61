/*
 * One row in the cardboard selection list. SetMessage stores a Cardbaord and shows its ename when
 * the language is English, otherwise its cname. Hover swaps the Button sprite and text colour. A
 * click sends the stored record as JSON through RequestSetHmdTrackingCenter, hides the parent
 * CardboardSelectBoxManager and saves the JSON in PlayerPrefs. IsSelect pins the highlighted look,
 * and while it is set the hover handlers leave the row unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardboardPrefab : MonoBehaviour
{
    public Sprite HighlightedBG;
    public Sprite NormalBG;
    public Cardbaord cardbaord;
    /// <summary>
    /// Set only by IsSelect; while true, OnPcEnter and OnPcExit return early so the pinned
    /// highlight survives hovering.
    /// </summary>
    bool selectStatus;
    void Start()
    {
        EventTriggerListener.Get(transform.Find("Button")).onClick += OnClick;
        EventTriggerListener.Get(transform.Find("Button")).onEnter = OnPcEnter;
        EventTriggerListener.Get(transform.Find("Button")).onExit = OnPcExit;
    }
    public void OnPcEnter(GameObject obj)
    {
        if (selectStatus)
        {
            return;
        }
        obj.transform.GetComponent<Image>().sprite = HighlightedBG;
        obj.transform.Find("Text").GetComponent<Text>().color = Color.black;
    }
    public void OnPcExit(GameObject obj)
    {
        if (selectStatus)
        {
            return;
        }
        obj.transform.GetComponent<Image>().sprite = NormalBG;
        obj.transform.Find("Text").GetComponent<Text>().color = Color.white;
    }
    public void OnClick(GameObject obj)
    {
        string json = JsonUtility.ToJson(cardbaord);
        Debug.Log("select cardboard:" + json);
        VALREVIOAndroidMethodManager.GetInstance().RequestSetHmdTrackingCenter(json);
        transform.GetComponentInParent<CardboardSelectBoxManager>().HideSelectBox();
        // The SetCardboard key stops CardboardSelectBoxManager.Update from reopening the box, and
        // SetCardboardMsg lets ShowSelectBox mark this row again by its ename.
        PlayerPrefs.SetString("SetCardboard", "True");
        PlayerPrefs.SetString("SetCardboardMsg", json);
        obj.transform.GetComponent<Image>().sprite = NormalBG;
        obj.transform.Find("Text").GetComponent<Text>().color = Color.white;
    }
    public void IsSelect(bool select)
    {
        selectStatus = select;
        if (selectStatus)
        {
            transform.Find("Button").GetComponent<Image>().sprite = HighlightedBG;
            transform.Find("Button/Text").GetComponent<Text>().color = Color.black;
        }
        else
        {
            transform.Find("Button").GetComponent<Image>().sprite = NormalBG;
            transform.Find("Button/Text").GetComponent<Text>().color = Color.white;
        }
    }
    public void SetMessage(Cardbaord card)
    {
        cardbaord = card;
        if (LanguageManager.Instance.language == Language.English)
        {
            transform.Find("Button/Text").GetComponent<Text>().text = card.ename;
        }
        else
        {
            transform.Find("Button/Text").GetComponent<Text>().text = card.cname;
        }
    }
}
