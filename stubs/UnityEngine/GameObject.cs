// Stand-in for Unity's UnityEngine.GameObject: called members only.
// A real object tree: each GameObject owns a transform (always a RectTransform here) and a list of components.
// Objects loaded as placeholder prefabs (see Resources) are "placeholders": a component or child that the code
// looks up on them and that is missing is added blank, so that code written against real prefabs runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> mComponents = new List<Component>();
        private RectTransform mTransform;
        private bool mActiveSelf = true;
        internal bool mKeepOnLoad;
        internal bool mIsAsset;
        internal bool mPlaceholder;
        private string mTag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            mIsAsset = asset;
            mTransform = new RectTransform();
            mTransform.Attach(this);
            mComponents.Add(mTransform);
            if (!asset)
            {
                SceneRoots.Add(this);
            }
        }

        internal List<Component> ComponentList
        {
            get { return mComponents; }
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        public bool isStatic { get; set; }

        public string tag
        {
            get { return mTag; }
            // Any string is accepted here; Unity throws when the tag is not defined in the
            // project's tag list.
            set { mTag = value; }
        }

        public bool CompareTag(string tag)
        {
            return mTag == tag;
        }

        public SceneManagement.Scene scene
        {
            // Always the active scene here; Unity returns the scene the object belongs to, which
            // differs for assets and for objects kept across loads.
            get { return SceneManagement.SceneManager.GetActiveScene(); }
        }

        // ---------------------------------------------------------------- active state

        public bool activeSelf
        {
            get { return mActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (mDestroyed || !mActiveSelf)
                {
                    return false;
                }
                Transform p = mTransform.parent;
                if (p == null)
                {
                    return !mIsAsset;
                }
                return p.gameObject.activeInHierarchy;
            }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (mDestroyed || mActiveSelf == value)
            {
                return;
            }
            Activation.Change(this, delegate { mActiveSelf = value; });
        }

        internal void SetActiveSilently(bool value)
        {
            mActiveSelf = value;
        }

        // ---------------------------------------------------------------- components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (mDestroyed)
            {
                return null;
            }
            // Returns the existing transform instead of adding one; Unity refuses to add a second
            // Transform and logs an error.
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform))
            {
                return mTransform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachNew(c);
            foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent rc = (RequireComponent)a;
                EnsureComponent(rc.m_Type0);
                EnsureComponent(rc.m_Type1);
                EnsureComponent(rc.m_Type2);
            }
            if (activeInHierarchy)
            {
                c.EngineActivate();
            }
            return c;
        }

        private void EnsureComponent(Type t)
        {
            if (t != null && !t.IsAbstract && FindComponent(t) == null)
            {
                AddComponent(t);
            }
        }

        // Adds without running any life cycle (used by Instantiate and placeholders before activation).
        internal void AttachNew(Component c)
        {
            c.Attach(this);
            mComponents.Add(c);
            if (mPlaceholder)
            {
                Placeholders.FillSerializedFields(c);
            }
            else
            {
                Placeholders.FillSerializableDefaults(c);
            }
        }

        internal void RemoveComponent(Component c)
        {
            mComponents.RemoveAll(x => ReferenceEquals(x, c));
        }

        internal Component FindComponent(Type type)
        {
            for (int i = 0; i < mComponents.Count; i++)
            {
                Component c = mComponents[i];
                if (!c.mDestroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            object c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)c;
        }

        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            if (c == null && mPlaceholder && !mDestroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                c = AddComponent(type);
            }
            return c;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in mComponents)
            {
                if (c.GetType().Name == type)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && c is T)
                {
                    result.Add((T)(object)c);
                }
            }
            return result.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponents<T>());
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c))
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            object c = GetComponentInChildren(typeof(T), includeInactive);
            return c == null ? default(T) : (T)c;
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy && !mIsAsset)
            {
                return null;
            }
            Component c = FindComponent(type);
            if (c != null)
            {
                return c;
            }
            for (int i = 0; i < mTransform.childCount; i++)
            {
                GameObject child = mTransform.GetChild(i).gameObject;
                if (includeInactive || child.mActiveSelf)
                {
                    c = child.GetComponentInChildren(type, includeInactive);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectInChildren(typeof(T), includeInactive, result);
            return result.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            CollectInChildren(typeof(T), includeInactive, result);
        }

        public void GetComponentsInChildren<T>(List<T> result)
        {
            GetComponentsInChildren(false, result);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> result = new List<Component>();
            CollectInChildren(type, includeInactive, result);
            return result.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        internal void CollectInChildren<T>(Type type, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !mActiveSelf)
            {
                return;
            }
            foreach (Component c in mComponents)
            {
                if (!c.mDestroyed && type.IsInstanceOfType(c))
                {
                    result.Add((T)(object)c);
                }
            }
            for (int i = 0; i < mTransform.childCount; i++)
            {
                mTransform.GetChild(i).gameObject.CollectInChildren(type, includeInactive, result);
            }
        }

        public T GetComponentInParent<T>()
        {
            object c = GetComponentInParent(typeof(T));
            return c == null ? default(T) : (T)c;
        }

        /// <summary>
        /// includeInactive is ignored, and the walk in GetComponentInParent(Type) checks no active
        /// state, so inactive parents are always searched, which Unity does only when the flag is
        /// true.
        /// </summary>
        public T GetComponentInParent<T>(bool includeInactive)
        {
            return GetComponentInParent<T>();
        }

        public Component GetComponentInParent(Type type)
        {
            Transform t = mTransform;
            while (t != null)
            {
                Component c = t.gameObject.FindComponent(type);
                if (c != null)
                {
                    return c;
                }
                t = t.parent;
            }
            return null;
        }

        public T[] GetComponentsInParent<T>()
        {
            return GetComponentsInParent<T>(false);
        }

        /// <summary>
        /// includeInactive is ignored; components of inactive parents are always collected, which
        /// Unity does only when the flag is true.
        /// </summary>
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            Transform t = mTransform;
            while (t != null)
            {
                foreach (Component c in t.gameObject.mComponents)
                {
                    if (!c.mDestroyed && c is T)
                    {
                        result.Add((T)(object)c);
                    }
                }
                t = t.parent;
            }
            return result.ToArray();
        }

        // ---------------------------------------------------------------- messages

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        /// <summary>
        /// options is ignored: a message nobody receives passes silently, where Unity logs an error
        /// under RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in mComponents.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                {
                    LifeCycle.Invoke(mb, methodName, value);
                }
            }
        }

        // ---------------------------------------------------------------- find

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in SceneRoots.All())
                {
                    if (root.name == first && root.activeInHierarchy)
                    {
                        if (slash < 0)
                        {
                            return root;
                        }
                        Transform t = root.transform.FindExisting(path.Substring(slash + 1));
                        if (t != null && t.gameObject.activeInHierarchy)
                        {
                            return t.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject root in SceneRoots.All())
            {
                GameObject found = FindActive(root, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActive(GameObject go, string name)
        {
            if (!go.mActiveSelf || go.mDestroyed)
            {
                return null;
            }
            if (go.name == name)
            {
                return go;
            }
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject found = FindActive(t.GetChild(i).gameObject, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here (and an empty array from
        /// FindGameObjectsWithTag), unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in FindObjectsOfType<GameObject>())
            {
                if (go.mTag == tag)
                {
                    result.Add(go);
                }
            }
            return result.ToArray();
        }

        // ---------------------------------------------------------------- destroy

        internal override void OnDestroyRequested()
        {
            if (mDestroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            if (wasActive)
            {
                Activation.Change(this, delegate { mActiveSelf = false; });
            }
            TearDown();
            mTransform.DetachFromParent();
            SceneRoots.Remove(this);
        }

        private void TearDown()
        {
            for (int i = mTransform.childCount - 1; i >= 0; i--)
            {
                mTransform.GetChild(i).gameObject.TearDown();
            }
            foreach (Component c in mComponents.ToArray())
            {
                c.EngineDestroy();
            }
            mDestroyed = true;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
