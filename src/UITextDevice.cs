/*
 * Labels a Text with a device-model prefix, choosing Chinese or English by the current language
 * and smartphone or headset wording by the channel string.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextDevice : MonoBehaviour {

    /// <summary>
    /// Set by SetValue so that, if SetValue runs before Start, Start does not overwrite the
    /// combined label with the bare prefix.
    /// </summary>
    private bool isWrite = false;
	// Use this for initialization
	void Start () {
        if (isWrite)
        {
            return;
        }
        
        if (LanguageManager.Instance.language == Language.Chinese)
        {
            // Only the NOLOCARDBOARD and NOLOCARDBOARDTELECOM channels get the smartphone wording;
            // any other value, including null, gets the headset wording.
            if (VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARD" || VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARDTELECOM")
            {
                GetComponent<Text>().text = "您的手机型号：";
            }
            else
            {
                GetComponent<Text>().text = "您的一体机：";
            }
        }
        else
        {
            if (VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARD" || VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARDTELECOM")
            {
                GetComponent<Text>().text = "Your Smartphone:";
            }
            else
            {
                GetComponent<Text>().text = "VR headset:";
            }
        }
    }

    public void SetValue(string value)
    {
        // The value is appended right after the prefix with no separator, e.g. value X in English
        // on a headset channel gives "VR headset:X".
        isWrite = true;
        if (LanguageManager.Instance.language == Language.Chinese)
        {
            if (VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARD" || VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARDTELECOM")
            {
                GetComponent<Text>().SetTextWithEllipsis("您的手机型号：" + value);
            }
            else
            {
                GetComponent<Text>().SetTextWithEllipsis("您的一体机：" + value);
            }
        }
        else
        {
            if (VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARD" || VALREVIOAndroidMethodManager.GetInstance().UnityQueryQudao() == "NOLOCARDBOARDTELECOM")
            {
                GetComponent<Text>().SetTextWithEllipsis("Your Smartphone:" + value);
            }
            else
            {
                GetComponent<Text>().SetTextWithEllipsis("VR headset:" + value);
            }
        }
    }
}
