using System;
using System.Collections.Generic;
using UnityEngine;

public enum Language
{
    Chinese,
    English
}

/// <summary>
/// One entry of the language table: the key and its Chinese and English text.
/// </summary>
[Serializable]
public class LanguageInfo
{
    public string key;
    public string zh;
    public string en;
}

/// <summary>
/// JsonUtility cannot parse a top-level array, so the table's list sits in a wrapper object.
/// </summary>
[Serializable]
public class LanguageInfos
{
    public List<LanguageInfo> languageInfoList;
}

/// <summary>
/// Gives the UI text of a key in the display language. The table is Resources/Language.json.
/// </summary>
public class LanguageManager
{
    private static LanguageManager instance;

    /// <summary>
    /// Made on first use, so it is ready in any Awake.
    /// </summary>
    public static LanguageManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LanguageManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// English only when the display language is exactly "en", as RightBottomManager and UIImage
    /// decide; Chinese otherwise.
    /// </summary>
    public Language language;

    private Dictionary<string, LanguageInfo> texts = new Dictionary<string, LanguageInfo>();

    private LanguageManager()
    {
        language = VALREVIOAndroidMethodManager.GetInstance().UnityGetDisplayLanguage() == "en" ? Language.English : Language.Chinese;

        TextAsset table = Resources.Load<TextAsset>("Language");
        if (table == null)
        {
            Debug.LogError("LanguageManager: Resources/Language is missing.");
            return;
        }
        LanguageInfos infos = JsonUtility.FromJson<LanguageInfos>(table.text);
        foreach (LanguageInfo info in infos.languageInfoList)
        {
            texts[info.key] = info;
        }
    }

    /// <summary>
    /// The key's text in the current language, or "" for an unknown key.
    /// </summary>
    public string LanguageSetUIText(string key)
    {
        LanguageInfo info;
        if (key == null || !texts.TryGetValue(key, out info))
        {
            return "";
        }
        return (language == Language.English ? info.en : info.zh) ?? "";
    }
}
