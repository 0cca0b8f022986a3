/*
 * Runs registered callbacks once per Unity frame from one shared, lazily created MonoBehaviour
 * that survives scene loads. Callbacks run in registration order, and one that throws is logged
 * without stopping the rest. Destroying the host clears the static instance, so the next Ins
 * creates a new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.Unity.Worker
{
    /// <summary>
    /// 在引擎的每帧 Update 中调用登记的回调（常驻的 GameObject，首次使用时创建）
    /// </summary>
    public class UnityUpdater : MonoBehaviour
    {
        private static UnityUpdater sIns;

        private readonly List<Action> mOnUpdate = new List<Action>();

        public static UnityUpdater Ins
        {
            get
            {
                if (sIns == null)
                {
                    GameObject go = new GameObject("FFUnityUpdater");
                    DontDestroyOnLoad(go);
                    sIns = go.AddComponent<UnityUpdater>();
                }
                return sIns;
            }
        }

        public void AddOnUpdate(Action action)
        {
            if (action != null)
            {
                // Duplicates are not filtered: an action added twice runs twice per frame, and
                // Remove takes out only its first occurrence.
                mOnUpdate.Add(action);
            }
        }

        public void RemoveOnUpdate(Action action)
        {
            mOnUpdate.Remove(action);
        }

        void Update()
        {
            // Iterating a snapshot lets callbacks add or remove callbacks while the frame runs.
            // Such changes apply from the next frame, and a callback removed mid-frame still runs
            // this frame if it is later in the snapshot.
            foreach (Action action in mOnUpdate.ToArray())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogException(ex);
                }
            }
        }

        void OnDestroy()
        {
            if (sIns == this)
            {
                sIns = null;
            }
        }
    }
}
