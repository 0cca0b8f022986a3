// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityEvent<T...>, UnityAction): called members only; and for
// the editor's UnityEventTools.AddVoidPersistentListener (an inspector call set on an event).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public abstract class UnityEventBase
    {
        private readonly List<Delegate> mListeners = new List<Delegate>();
        // The calls a prefab's author set in the inspector (target object, public method without parameters): kept
        // through Instantiate, their target remapped into the clone (Cloner), called before the runtime listeners.
        private readonly List<KeyValuePair<Object, string>> mPersistent = new List<KeyValuePair<Object, string>>();

        internal void AddPersistent(Object target, string methodName)
        {
            mPersistent.Add(new KeyValuePair<Object, string>(target, methodName));
        }

        internal void CopyPersistent(UnityEventBase dst, Func<Object, Object> map)
        {
            foreach (KeyValuePair<Object, string> call in mPersistent)
            {
                dst.AddPersistent(map(call.Key), call.Value);
            }
        }

        protected void Add(Delegate d)
        {
            if (d != null)
            {
                mListeners.Add(d);
            }
        }

        protected void Remove(Delegate d)
        {
            int i = mListeners.LastIndexOf(d);
            if (i >= 0)
            {
                mListeners.RemoveAt(i);
            }
        }

        // Each listener is called in the order added; one that throws is logged and the rest still run.
        protected void Call(params object[] args)
        {
            foreach (KeyValuePair<Object, string> call in mPersistent.ToArray())
            {
                try
                {
                    call.Key.GetType().GetMethod(call.Value, Type.EmptyTypes).Invoke(call.Key, null);
                }
                catch (global::System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
            foreach (Delegate d in mListeners.ToArray())
            {
                try
                {
                    d.DynamicInvoke(args);
                }
                catch (global::System.Reflection.TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e);
                }
            }
        }

        internal int ListenerCount
        {
            get { return mListeners.Count; }
        }

        public void RemoveAllListeners()
        {
            mListeners.Clear();
        }

        public int GetPersistentEventCount()
        {
            return mPersistent.Count;
        }

        public string GetPersistentMethodName(int index)
        {
            return mPersistent[index].Value;
        }

        /// <summary>
        /// Empty body: the state is ignored and every persistent call keeps running, where Unity
        /// would stop invoking a call set to Off.
        /// </summary>
        public void SetPersistentListenerState(int index, UnityEventCallState state)
        {
        }
    }

    public enum UnityEventCallState
    {
        Off = 0,
        EditorAndRuntime = 1,
        RuntimeOnly = 2
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { Call(); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { Call(arg0); }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1) { Call(arg0, arg1); }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { Call(arg0, arg1, arg2); }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) { Add(call); }
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) { Remove(call); }
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { Call(arg0, arg1, arg2, arg3); }
    }
}

namespace UnityEditor.Events
{
    // The editor's way to set an inspector call on an event (what a prefab's author does by hand): here for the Player,
    // which stands in for the prefabs' authored data.
    public static class UnityEventTools
    {
        public static void AddVoidPersistentListener(UnityEngine.Events.UnityEventBase unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.AddPersistent((UnityEngine.Object)call.Target, call.Method.Name);
        }
    }
}
