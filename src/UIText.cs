/*
 * Localizes a Text component at Start by looking up its serialized key in LanguageManager.
 */
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

public class UIText : MonoBehaviour
{
    [SerializeField]
    private string key;

    void Start()
    {
        GetTextLanguage();
    }

    public void GetTextLanguage()
    {
        if (!string.IsNullOrEmpty(key))
        {
            string text = LanguageManager.Instance.LanguageSetUIText(key);
            // An empty lookup leaves the existing text untouched.
            if (!string.IsNullOrEmpty(text))
            {
                GetComponent<Text>().text = text;
            }
        }
    }
}
