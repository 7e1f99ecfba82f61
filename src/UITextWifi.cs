/*
 * Shows the Wi-Fi name in a Text, with a localized disconnected label at Start and for error
 * values.
 */
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

public class UITextWifi : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (LanguageManager.Instance.language == Language.Chinese)
		{
			GetComponent<Text>().text = "未连接";
		}
		else
		{
			GetComponent<Text>().text = "disconnect";
		}
	}

    public void SetValue(string value)
    {
        if (LanguageManager.Instance.language == Language.Chinese)
        {
            // Both "error WiFi" and "error" map to the disconnected label; a null value is written
            // as an empty string.
            if ("error WiFi".Equals(value) || "error".Equals(value))
            {
                value = "未连接";
            }
            GetComponent<Text>().SetTextWithEllipsis(value ?? "");
        }
        else
        {
            if ("error WiFi".Equals(value) || "error".Equals(value))
            {
                value = "disconnect";
            }
            GetComponent<Text>().SetTextWithEllipsis(value ?? "");
        }
    }
}
