// Stand-in for Unity's UnityEngine.PlayerPrefs: called members only. Kept in playerprefs.json in the data folder
// (see Application), written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object sLock = new object();
        private static Dictionary<string, string> sValues;

        private static string FilePath
        {
            get { return Path.Combine(Application.Root, "playerprefs.json"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (sValues == null)
                {
                    sValues = new Dictionary<string, string>();
                    try
                    {
                        if (File.Exists(FilePath))
                        {
                            Dictionary<string, string> read = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
                            if (read != null)
                            {
                                sValues = read;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogWarning("PlayerPrefs: unreadable file " + FilePath + ": " + e.Message);
                    }
                }
                return sValues;
            }
        }

        private static void Set(string key, string value)
        {
            lock (sLock)
            {
                Values[key] = value;
                Save();
            }
        }

        /// <summary>
        /// All three kinds of value share one string map, so GetInt and GetFloat parse whatever
        /// text a key holds, and GetString returns a number's text. Unity keeps each key's type and
        /// gives the default when a key was set as another kind.
        /// </summary>
        private static string Get(string key)
        {
            lock (sLock)
            {
                string v;
                return Values.TryGetValue(key, out v) ? v : null;
            }
        }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key) ?? defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            string s = Get(key);
            return s != null && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            string s = Get(key);
            return s != null && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Get(key) != null;
        }

        public static void DeleteKey(string key)
        {
            lock (sLock)
            {
                if (Values.Remove(key))
                {
                    Save();
                }
            }
        }

        public static void DeleteAll()
        {
            lock (sLock)
            {
                Values.Clear();
                Save();
            }
        }

        public static void Save()
        {
            lock (sLock)
            {
                File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
            }
        }
    }
}
