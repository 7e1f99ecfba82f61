/*
 * On Start, sets the attached Image to image_en when the display language is exactly "en",
 * otherwise to image_cn, and the choice is not rechecked later.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIImage : MonoBehaviour {

    public Sprite image_cn;
    public Sprite image_en;

    void Start () {
        if (VALREVIOAndroidMethodManager.GetInstance().UnityGetDisplayLanguage() == "en")
        {
            GetComponent<Image>().sprite = image_en;
        }
        else
        {
            GetComponent<Image>().sprite = image_cn;
        }
    }
}
