// Stand-in for the engine's Resources and TextAsset (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            _bytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes)
        {
            _bytes = bytes;
        }

        public string text
        {
            get { return WWW.DecodeText(_bytes); }
        }

        public byte[] bytes
        {
            get { return _bytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Files under the output's Resources folder: Sprite/Texture2D from path + ".png", TextAsset
    /// from path + ".json" or ".txt". Absent gives null. The same path gives the same object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            string key = systemTypeInstance.FullName + "|" + path;
            Object cached;
            if (Loaded.TryGetValue(key, out cached) && cached != null)
            {
                return cached;
            }
            Object loaded = LoadFile(path, systemTypeInstance);
            if (loaded != null)
            {
                Loaded[key] = loaded;
            }
            return loaded;
        }

        private static Object LoadFile(string path, Type type)
        {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
            string name = Path.GetFileName(path);
            if (type == typeof(Sprite) || type == typeof(Texture2D))
            {
                string file = basePath + ".png";
                if (!File.Exists(file))
                {
                    return null;
                }
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(File.ReadAllBytes(file));
                texture.name = name;
                if (type == typeof(Texture2D))
                {
                    return texture;
                }
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
                return sprite;
            }
            if (type == typeof(TextAsset))
            {
                foreach (string extension in new[] { ".json", ".txt" })
                {
                    if (File.Exists(basePath + extension))
                    {
                        TextAsset asset = new TextAsset(File.ReadAllBytes(basePath + extension));
                        asset.name = name;
                        return asset;
                    }
                }
            }
            return null;
        }
    }
}
