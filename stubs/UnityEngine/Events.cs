// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityEvent<T...>, UnityAction): called members only.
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
            return 0;
        }

        public string GetPersistentMethodName(int index)
        {
            return null;
        }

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
