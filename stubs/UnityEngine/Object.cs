// Stand-in for Unity's UnityEngine.Object: called members only.
// Identity, destroyed state (a destroyed object compares == null), Instantiate, Destroy, DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int sNextId = 1;

        private string mName;
        private int mId;
        internal bool mDestroyed;

        public Object()
        {
            mId = global::System.Threading.Interlocked.Increment(ref sNextId);
        }

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return mId;
        }

        public override int GetHashCode()
        {
            return mId;
        }

        public override bool Equals(object other)
        {
            if (!ReferenceEquals(other, null) && !(other is Object))
            {
                return false;
            }
            return this == (Object)other;
        }

        public override string ToString()
        {
            return (mName ?? "") + " (" + GetType().FullName + ")";
        }

        // A copy of an asset (a texture, a sprite, a scriptable object) for Instantiate.
        internal Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.mId = global::System.Threading.Interlocked.Increment(ref sNextId);
            o.mDestroyed = false;
            return o;
        }

        internal bool IsAlive
        {
            get { return !mDestroyed; }
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.mDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a);
            bool bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        // ---------------------------------------------------------------- Instantiate

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, null, false);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Cloner.Clone(original, parent, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Cloner.Clone(original, parent, instantiateInWorldSpace);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Cloner.Clone(original, null, false);
            Cloner.Place(o, position, rotation);
            return o;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Object o = Cloner.Clone(original, parent, false);
            Cloner.Place(o, position, rotation);
            return o;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Clone(original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T o = (T)Cloner.Clone(original, null, false);
            Cloner.Place(o, position, rotation);
            return o;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T o = (T)Cloner.Clone(original, parent, false);
            Cloner.Place(o, position, rotation);
            return o;
        }

        // ---------------------------------------------------------------- Destroy

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (t > 0f)
            {
                Engine.DestroyLater(obj, t);
            }
            else
            {
                Engine.DestroyAtEndOfFrame(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyNow(obj);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored and the object is always destroyed, unlike Unity,
            // which refuses to destroy an asset unless the flag is true.
            DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            obj.OnDestroyRequested();
        }

        // Subclasses (GameObject, Component) tear down their part; plain assets are only marked.
        internal virtual void OnDestroyRequested()
        {
            mDestroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                // This marks the root of the object's hierarchy, so calling it on a child keeps
                // the whole tree. Unity honours DontDestroyOnLoad only for root GameObjects and
                // warns for any other object.
                go.transform.root.gameObject.mKeepOnLoad = true;
            }
        }

        // ---------------------------------------------------------------- Find

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] result = new T[all.Length];
            Array.Copy(all, result, all.Length);
            return result;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject root in SceneRoots.All())
            {
                Collect(root, type, result);
            }
            return result.ToArray();
        }

        private static void Collect(GameObject go, Type type, List<Object> result)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            if (type.IsInstanceOfType(go))
            {
                result.Add(go);
            }
            foreach (Component c in go.ComponentList)
            {
                Behaviour b = c as Behaviour;
                if (type.IsInstanceOfType(c) && (b == null || b.enabled))
                {
                    result.Add(c);
                }
            }
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                Collect(t.GetChild(i).gameObject, type, result);
            }
        }
    }

    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }
}
