// Stand-in for the engine's PlayerPrefs (UnityEngine), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    // Kept in playerprefs.json under Application.persistentDataPath: read when first used or after the path changes,
    // written on every change.
    public static class PlayerPrefs
    {
        /// <summary>
        /// This stub stores strings only. Unity's PlayerPrefs also keeps int and float values
        /// (GetInt, GetFloat, SetInt, SetFloat) and has DeleteKey and Save.
        /// </summary>
        private static Dictionary<string, string> _values;
        private static string _loadedFrom;

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            try
            {
                File.WriteAllText(_loadedFrom, JsonConvert.SerializeObject(Values, Formatting.Indented));
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // The file is read again on next use.
        internal static void Unload()
        {
            _values = null;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (_values == null || path != _loadedFrom)
                {
                    _values = new Dictionary<string, string>();
                    _loadedFrom = path;
                    try
                    {
                        foreach (KeyValuePair<string, JToken> pair in File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject())
                        {
                            if (pair.Value.Type == JTokenType.String)
                            {
                                _values[pair.Key] = (string)pair.Value;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                return _values;
            }
        }
    }
}
