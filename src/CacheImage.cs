using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads a picture on its owner's coroutine, keeps it in a cache file under
/// Application.persistentDataPath and hands it to the callback.
/// </summary>
public class CacheImage
{
    private MonoBehaviour owner;
    private Action<string, Texture2D, string> callback;

    /// <summary>
    /// The callback gets the cache name, the texture and the picture's type (the url's file
    /// extension, e.g. "png").
    /// </summary>
    public static CacheImage Cache(MonoBehaviour owner, Action<string, Texture2D, string> callback)
    {
        CacheImage cache = new CacheImage();
        cache.owner = owner;
        cache.callback = callback;
        return cache;
    }

    /// <summary>
    /// Downloads every time, whether or not the cache file exists.
    /// </summary>
    public void AlwaysDownLoad(string url, string name)
    {
        owner.StartCoroutine(DownLoad(url, name));
    }

    /// <summary>
    /// A failed download leaves the cache file as it was and calls nothing.
    /// </summary>
    IEnumerator DownLoad(string url, string name)
    {
        WWW www = new WWW(url);
        yield return www;

        if (!string.IsNullOrEmpty(www.error) || www.bytes == null || www.bytes.Length == 0)
        {
            Debug.Log("CacheImage download failed:" + url + " " + www.error);
            yield break;
        }

        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name), www.bytes);

        string type = Path.GetExtension(url.Split('?')[0]).TrimStart('.');
        callback(name, www.texture, type);
    }
}
