// Stand-in for Unity's UnityEngine.MonoBehaviour: called members only.
// Its messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause...) are found by
// name, as the engine does, and called by the frame loop (Engine.Step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mLive;
        internal bool mStarted;
        internal readonly List<Coroutine> mCoroutines = new List<Coroutine>();

        public bool useGUILayout { get; set; }

        internal override void EngineActivate()
        {
            if (mDestroyed)
            {
                return;
            }
            if (!mAwoken)
            {
                mAwoken = true;
                LifeCycle.Call(this, "Awake");
                if (mDestroyed || !gameObject.activeInHierarchy)
                {
                    return;
                }
            }
            if (enabled && !mLive)
            {
                GoLive();
            }
        }

        private void GoLive()
        {
            mLive = true;
            Engine.Register(this);
            LifeCycle.Call(this, "OnEnable");
        }

        private void GoDead()
        {
            mLive = false;
            Engine.Unregister(this);
            LifeCycle.Call(this, "OnDisable");
        }

        internal override void EngineDeactivate()
        {
            if (mLive)
            {
                GoDead();
            }
            StopAllCoroutines();
        }

        internal override void OnEnabledChanged()
        {
            if (mDestroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (enabled && !mLive)
            {
                if (!mAwoken)
                {
                    EngineActivate();
                }
                else
                {
                    GoLive();
                }
            }
            else if (!enabled && mLive)
            {
                GoDead();
            }
        }

        internal override void EngineDestroy()
        {
            if (mDestroyed)
            {
                return;
            }
            if (mLive)
            {
                GoDead();
            }
            StopAllCoroutines();
            if (mAwoken)
            {
                LifeCycle.Call(this, "OnDestroy");
            }
            base.EngineDestroy();
        }

        // ---------------------------------------------------------------- coroutines

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (mDestroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            mCoroutines.Add(c);
            Engine.AddCoroutine(c);
            c.Advance();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = LifeCycle.Invoke(this, methodName, value);
            IEnumerator e = r as IEnumerator;
            if (e == null)
            {
                return null;
            }
            Coroutine c = StartCoroutine(e);
            if (c != null)
            {
                c.mMethodName = methodName;
            }
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                if (c.mRoot == routine)
                {
                    c.Stop();
                }
            }
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                if (c.mMethodName == methodName)
                {
                    c.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in mCoroutines.ToArray())
            {
                c.Stop();
            }
            mCoroutines.Clear();
        }
    }

    // Finds and calls the messages of MonoBehaviours by name, caching the lookups per type.
    internal static class LifeCycle
    {
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> sCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static MethodInfo Find(Type type, string methodName)
        {
            Dictionary<string, MethodInfo> methods;
            MethodInfo m = null;
            lock (sCache)
            {
                if (!sCache.TryGetValue(type, out methods))
                {
                    methods = new Dictionary<string, MethodInfo>();
                    sCache[type] = methods;
                }
                if (methods.TryGetValue(methodName, out m))
                {
                    return m;
                }
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == methodName && !mi.IsGenericMethodDefinition && mi.GetParameters().Length <= 1)
                    {
                        m = mi;
                        if (mi.GetParameters().Length == 0)
                        {
                            break;
                        }
                    }
                }
            }
            lock (sCache)
            {
                methods[methodName] = m;
            }
            return m;
        }

        internal static object Call(MonoBehaviour mb, string methodName)
        {
            return Invoke(mb, methodName, null);
        }

        internal static object Invoke(MonoBehaviour mb, string methodName, object arg)
        {
            MethodInfo m = Find(mb.GetType(), methodName);
            if (m == null)
            {
                return null;
            }
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType)
            {
                return null;
            }
            object[] args = ps.Length == 0 ? null : new object[] { arg };
            try
            {
                object r = m.Invoke(mb, args);
                if (methodName == "Start" && r is IEnumerator)
                {
                    mb.StartCoroutine((IEnumerator)r);
                    return null;
                }
                return r;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, mb);
                return null;
            }
        }
    }
}
