// Stand-in for the engine's UnitySendMessage(objectName, methodName, message), by which an Android plugin answers:
// the message is queued and delivered on the main thread on the next frame, as
// GameObject.Find(objectName).SendMessage(methodName, message). A hidden object carries the pump that delivers them.
using System.Collections.Generic;
using UnityEngine;

namespace SuperSDKPlugin
{
    public class UnitySendMessage : MonoBehaviour
    {
        private static readonly object sLock = new object();
        private static readonly List<string[]> sQueue = new List<string[]>();
        private static UnitySendMessage sPump;

        public static void Post(string objectName, string methodName, string message)
        {
            lock (sLock)
            {
                sQueue.Add(new[] { objectName, methodName, message });
            }
            if (sPump == null)
            {
                GameObject go = new GameObject("UnitySendMessage");
                DontDestroyOnLoad(go);
                sPump = go.AddComponent<UnitySendMessage>();
            }
        }

        public static void Clear()
        {
            lock (sLock)
            {
                sQueue.Clear();
            }
        }

        private void Update()
        {
            string[][] due;
            lock (sLock)
            {
                due = sQueue.ToArray();
                sQueue.Clear();
            }
            foreach (string[] m in due)
            {
                GameObject target = GameObject.Find(m[0]);
                if (target == null)
                {
                    Debug.LogWarning("UnitySendMessage: object " + m[0] + " not found (message " + m[2] + ")");
                    continue;
                }
                target.SendMessage(m[1], m[2]);
            }
        }
    }
}
