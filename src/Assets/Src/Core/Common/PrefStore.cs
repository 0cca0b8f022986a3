/*
 * Wraps Unity's PlayerPrefs in named scopes, with one shared instance per scope key kept in a
 * static dictionary; ForGlobal returns the global scope and ForPlayer the scope named by PlayerID,
 * which must be set first. Each scope stores entries under "scope:key" strings and caches values
 * it has read or written in a Properties object. It raises OnPrefChanged or OnPrefRemoved after
 * writes and deletions, and SetPref also records a timestamp that LastEditTime reads back.
 */
using FF.Common;
using FF.Event;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.Core.Common
{
    public class PrefStore
    {
        /// <summary>
        /// Scope key for ForPlayer; assigning a new ID switches ForPlayer to another scope but
        /// leaves earlier instances registered.
        /// </summary>
        static string playerID;

        const string DATE_TIME_KEY = "DATE_TIME";

        /// <summary>
        /// Created scopes by key; the constructor registers itself here, so ForGlobal and ForPlayer
        /// hand back the same instance for the same key.
        /// </summary>
        static Dictionary<string, PrefStore> insDic = new Dictionary<string, PrefStore>();

        string mKey;

        Event<PrefStore, string, Properties.Property> mOnPrefChanged = new Event<PrefStore, string, Properties.Property>();
        Event<PrefStore, string, Properties.Property> mOnPrefRemoved = new Event<PrefStore, string, Properties.Property>();

        Properties mPS = new Properties();  //属性快速访问

        private PrefStore(string key)
        {
            this.mKey = key;

            insDic[key] = this;
        }

        public static string PlayerID
        {
            get
            {
                return playerID;
            }
            set
            {
                playerID = value;
            }
        }

        public static PrefStore ForGlobal()
        {
            string _gKey = "--GLOBAL--";

            if (insDic.ContainsKey(_gKey))
                return insDic.Get(_gKey);

            return new PrefStore(_gKey);
        }

        public static PrefStore ForPlayer()
        {
            // Throws when playerID.IsBlank() is true, so PlayerID has to be assigned before any
            // player-scoped access.
            if (playerID.IsBlank())
                throw new System.Exception("请先设置PlayerID!!");

            if (insDic.ContainsKey(playerID))
                return insDic.Get(playerID);

            return new PrefStore(playerID);
        }

        public Event<PrefStore, string, Properties.Property> OnPrefChanged
        {
            get
            {
                return mOnPrefChanged;
            }
        }

        public Event<PrefStore, string, Properties.Property> OnPrefRemoved
        {
            get
            {
                return mOnPrefRemoved;
            }
        }

        /// <summary>
        /// Reads through the cache: a miss falls back to PlayerPrefs under the scoped key and
        /// stores what it finds in mPS. It returns null when neither has the key, and since missing
        /// keys are not cached, each such call queries PlayerPrefs again.
        /// </summary>
        public Properties.Property GetPref(string key)
        {
            if (mPS.Has(key))
                return mPS.Get(key);

            string _innerKey = ToInnerKey(key);

            if (PlayerPrefs.HasKey(_innerKey))
            {
                Properties.Property _v = PlayerPrefs.GetString(_innerKey);
                this.mPS[key] = _v;
                return _v;
            }

            return null;
        }

        /// <summary>
        /// Rejects a null value and loads the current value through GetPref. Only when _old !=
        /// value holds does it update the cache, the scoped PlayerPrefs entry and the timestamp,
        /// then fire OnPrefChanged unless triggerEvent is false.
        /// </summary>
        public void SetPref(string key, Properties.Property value, bool triggerEvent = true)
        {
            if (value.IsNull())
                throw new ArgumentNullException("value");

            Properties.Property _old = GetPref(key);

            if (_old != value)
            {
                this.mPS[key] = value;

                PlayerPrefs.SetString(ToInnerKey(key), value);
                // Stored as the text of DateTime.Now.GetTime(); LastEditTime parses it back with
                // long.Parse.
                PlayerPrefs.SetString(ToInnerKey(DATE_TIME_KEY), DateTime.Now.GetTime().ToString());

                if (triggerEvent)
                    this.mOnPrefChanged.Trigger(this, key, value);
            }
        }

        /// <summary>
        /// 设置一堆属性
        /// </summary>
        /// <param name="ps"></param>
        /// <param name="triggerEvent"></param>
        public void SetPrefs(Properties ps, bool triggerEvent = true)
        {
            // Each pair goes through SetPref, so each changed entry fires its own event and
            // rewrites the timestamp.
            foreach(var ite in ps.GetProperties())
            {
                SetPref(ite.Key, ite.Value, triggerEvent);
            }
        }

        /// <summary>
        /// Looks up through GetPref so that entries known only to PlayerPrefs are found too. When
        /// present, it deletes the scoped entry, drops the cache slot and fires OnPrefRemoved with
        /// the old value. It returns null for a missing key and, unlike SetPref, leaves the
        /// timestamp as it was.
        /// </summary>
        public Properties.Property Remove(string key)
        {
            Properties.Property p = GetPref(key);
            if (p.IsNotNull())
            {
                PlayerPrefs.DeleteKey(ToInnerKey(key));
                this.mPS.Remove(key);

                this.mOnPrefRemoved.Trigger(this, key, p);
                return p;
            }
            return null;
        }

        /// <summary>
        /// Returns 0 when this scope has never recorded a write.
        /// </summary>
        public long LastEditTime
        {
            get
            {
                string _key = ToInnerKey(DATE_TIME_KEY);
                if (PlayerPrefs.HasKey(_key))
                {
                    return long.Parse(PlayerPrefs.GetString(_key));
                }
                return 0;
            }
        }

        /// <summary>
        /// 获取或设置属性值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Properties.Property this[string key]
        {
            get
            {
                return GetPref(key);
            }
            set
            {
                SetPref(key, value, true);
            }
        }

        /// <summary>
        /// For this and the following overloads, the default is converted to a Property and
        /// returned when the key is missing, but it is never stored.
        /// </summary>
        public Properties.Property this[string key, string def]
        {
            get
            {
                Properties.Property _v = this[key];
                return _v.IsNotNull() ? _v : (Properties.Property)def;
            }
        }

        public Properties.Property this[string key, int def]
        {
            get
            {
                Properties.Property _v = this[key];
                return _v.IsNotNull() ? _v : (Properties.Property)def;
            }
        }

        public Properties.Property this[string key, long def]
        {
            get
            {
                Properties.Property _v = this[key];
                return _v.IsNotNull() ? _v : (Properties.Property)def;
            }
        }

        public Properties.Property this[string key, float def]
        {
            get
            {
                Properties.Property _v = this[key];
                return _v.IsNotNull() ? _v : (Properties.Property)def;
            }
        }

        public Properties.Property this[string key, double def]
        {
            get
            {
                Properties.Property _v = this[key];
                return _v.IsNotNull() ? _v : (Properties.Property)def;
            }
        }

        public Properties.Property this[string key, bool def]
        {
            get
            {
                Properties.Property _v = this[key];
                return _v.IsNotNull() ? _v : (Properties.Property)def;
            }
        }

        /// <summary>
        /// Prefixes the scope key; for example, scope "--GLOBAL--" and key "volume" give
        /// "--GLOBAL--:volume".
        /// </summary>
        private string ToInnerKey(string key)
        {
            return mKey + ":" + key;
        }
    }
}
