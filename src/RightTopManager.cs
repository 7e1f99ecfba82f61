/*
 * Replaces the top-right image with a downloaded banner only after a text file, fetched from a
 * fixed location, reads exactly the expected marker string. Otherwise the image keeps whatever
 * sprite it already had.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RightTopManager : MonoBehaviour {
    string picUrl = "http://img.vendor.example/image/pic-home-allinone-showbanner.png";
    string txtUrl = "http://img.vendor.example/image/internet.txt";

    string picName = "rightTop";

    public Image rightTopImage;

	// Use this for initialization
	void Start () {

        StartCoroutine(CheckNetStatus());
	}

    private void CacheEvent(string name, Texture2D texture2D, string type)
    {
        Sprite s = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
        rightTopImage.sprite = s;
    }


    IEnumerator CheckNetStatus()
    {
        WWW www = new WWW(txtUrl);
        yield return www;


        // Any other text, including that of a failed request, skips the banner download, and the
        // check is not retried.
        if (www.text == "0520")
        {
            Debug.Log("CacheImage.Cache:" + www.text);
            CacheImage.Cache(this, CacheEvent).AlwaysDownLoad(picUrl, picName);
        }
    }
}
