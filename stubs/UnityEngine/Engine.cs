// Stand-in for the engine's frame loop (Unity's player loop), which Unity keeps inside the engine.
// Engine.Step() runs one frame: pending scene loads, Start, Update, coroutines, LateUpdate, end of frame, destroys.
// Time advances by a fixed 1/60 s a frame; the Player paces frames to real time, a test may run them as fast as it likes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        private static readonly List<MonoBehaviour> sLive = new List<MonoBehaviour>();
        private static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        private static readonly List<Object> sDestroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<float, Object>> sTimedDestroys = new List<KeyValuePair<float, Object>>();
        private static readonly List<Action> sFrameStartActions = new List<Action>();
        private static bool sInEndOfFrame;

        // Set by Application.Quit; the Player stops its loop when it sees it.
        public static bool QuitRequested { get; internal set; }

        // Runs one frame.
        public static void Step()
        {
            Time.Advance(FrameTime);

            Action[] starts;
            lock (sFrameStartActions)
            {
                starts = sFrameStartActions.ToArray();
                sFrameStartActions.Clear();
            }
            foreach (Action a in starts)
            {
                Guard(a);
            }

            // Unlike Unity's player loop, no FixedUpdate is sent and no physics or rendering runs
            // here. Unity steps FixedUpdate and physics before Update, and renders before
            // WaitForEndOfFrame coroutines resume.
            MonoBehaviour[] live = sLive.ToArray();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.mLive && !mb.mStarted)
                {
                    mb.mStarted = true;
                    LifeCycle.Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.mLive && mb.mStarted)
                {
                    LifeCycle.Call(mb, "Update");
                }
            }

            RunCoroutines(false);

            foreach (MonoBehaviour mb in live)
            {
                if (mb.mLive && mb.mStarted)
                {
                    LifeCycle.Call(mb, "LateUpdate");
                }
            }

            sInEndOfFrame = true;
            RunCoroutines(true);
            sInEndOfFrame = false;

            RunDestroys();
        }

        // Runs n frames.
        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        // Sends OnApplicationPause(paused) to every live MonoBehaviour, as the platform does when the app is sent away.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in sLive.ToArray())
            {
                if (mb.mLive)
                {
                    LifeCycle.Invoke(mb, "OnApplicationPause", paused);
                }
            }
        }

        internal static void Quit()
        {
            // Quit itself sends only OnApplicationQuit and raises QuitRequested. In Unity,
            // quitting also tears down the loaded objects, so OnDisable and OnDestroy follow
            // OnApplicationQuit.
            foreach (MonoBehaviour mb in sLive.ToArray())
            {
                if (mb.mLive)
                {
                    LifeCycle.Call(mb, "OnApplicationQuit");
                }
            }
            QuitRequested = true;
        }

        internal static void AtFrameStart(Action a)
        {
            lock (sFrameStartActions)
            {
                sFrameStartActions.Add(a);
            }
        }

        internal static bool InEndOfFrame
        {
            get { return sInEndOfFrame; }
        }

        internal static void Register(MonoBehaviour mb)
        {
            if (!sLive.Exists(x => ReferenceEquals(x, mb)))
            {
                sLive.Add(mb);
            }
        }

        internal static void Unregister(MonoBehaviour mb)
        {
            sLive.RemoveAll(x => ReferenceEquals(x, mb));
        }

        internal static void AddCoroutine(Coroutine c)
        {
            sCoroutines.Add(c);
        }

        internal static void RemoveCoroutine(Coroutine c)
        {
            sCoroutines.Remove(c);
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in sCoroutines.ToArray())
            {
                if (!c.Finished && c.ReadyToResume(endOfFrame))
                {
                    c.Advance();
                }
            }
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            lock (sDestroyQueue)
            {
                if (!sDestroyQueue.Exists(x => ReferenceEquals(x, obj)))
                {
                    sDestroyQueue.Add(obj);
                }
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            lock (sDestroyQueue)
            {
                sTimedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            }
        }

        private static void RunDestroys()
        {
            lock (sDestroyQueue)
            {
                for (int i = sTimedDestroys.Count - 1; i >= 0; i--)
                {
                    if (sTimedDestroys[i].Key <= Time.time)
                    {
                        Object due = sTimedDestroys[i].Value;
                        if (!sDestroyQueue.Exists(x => ReferenceEquals(x, due)))
                        {
                            sDestroyQueue.Add(due);
                        }
                        sTimedDestroys.RemoveAt(i);
                    }
                }
            }
            while (true)
            {
                Object[] batch;
                lock (sDestroyQueue)
                {
                    if (sDestroyQueue.Count == 0)
                    {
                        break;
                    }
                    batch = sDestroyQueue.ToArray();
                    sDestroyQueue.Clear();
                }
                foreach (Object o in batch)
                {
                    Object target = o;
                    Guard(delegate { Object.DestroyNow(target); });
                }
            }
        }

        private static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    // The GameObjects at the root of the scene (and those kept by DontDestroyOnLoad).
    internal static class SceneRoots
    {
        private static readonly List<GameObject> sRoots = new List<GameObject>();

        internal static void Add(GameObject go)
        {
            lock (sRoots)
            {
                if (!sRoots.Exists(x => ReferenceEquals(x, go)))
                {
                    sRoots.Add(go);
                }
            }
        }

        internal static void Remove(GameObject go)
        {
            lock (sRoots)
            {
                sRoots.RemoveAll(x => ReferenceEquals(x, go));
            }
        }

        internal static GameObject[] All()
        {
            lock (sRoots)
            {
                return sRoots.ToArray();
            }
        }

        internal static int IndexOf(GameObject go)
        {
            lock (sRoots)
            {
                return sRoots.FindIndex(x => ReferenceEquals(x, go));
            }
        }

        internal static void Move(GameObject go, int index)
        {
            lock (sRoots)
            {
                if (sRoots.RemoveAll(x => ReferenceEquals(x, go)) > 0)
                {
                    sRoots.Insert(Math.Max(0, Math.Min(index, sRoots.Count)), go);
                }
            }
        }
    }

    // Runs the life cycle of a subtree whose active state may change: snapshot, change, then OnEnable/OnDisable.
    internal static class Activation
    {
        internal static void Change(GameObject go, Action change)
        {
            Dictionary<GameObject, bool> before = new Dictionary<GameObject, bool>();
            Snapshot(go, before);
            change();
            Fire(go, before);
        }

        private static void Snapshot(GameObject go, Dictionary<GameObject, bool> states)
        {
            states[go] = go.activeInHierarchy;
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                Snapshot(t.GetChild(i).gameObject, states);
            }
        }

        private static void Fire(GameObject go, Dictionary<GameObject, bool> before)
        {
            bool was;
            if (!before.TryGetValue(go, out was) || go.mDestroyed)
            {
                return;
            }
            bool now = go.activeInHierarchy;
            if (was != now)
            {
                foreach (Component c in go.ComponentList.ToArray())
                {
                    if (c.mDestroyed)
                    {
                        continue;
                    }
                    if (now)
                    {
                        if (go.activeInHierarchy)
                        {
                            c.EngineActivate();
                        }
                    }
                    else
                    {
                        c.EngineDeactivate();
                    }
                }
            }
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                Fire(t.GetChild(i).gameObject, before);
            }
        }
    }
}
