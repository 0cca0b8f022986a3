// Stand-in for the engine's part of Object.Instantiate: a deep clone of a GameObject tree with its components.
// Component fields are copied by reflection as the engine's serializer would (public or [SerializeField] fields of the
// game's classes; all state of the engine's own components), references to objects inside the cloned tree remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Assembly sEngineAssembly = typeof(Object).Assembly;
        private static readonly HashSet<FieldInfo> sSkip = new HashSet<FieldInfo>();
        private static readonly Dictionary<Type, FieldInfo[]> sFieldCache = new Dictionary<Type, FieldInfo[]>();

        static Cloner()
        {
            Skip(typeof(Object), "mId", "mDestroyed");
            Skip(typeof(Component), "mGameObject");
            Skip(typeof(MonoBehaviour), "mAwoken", "mLive", "mStarted", "mCoroutines");
            Skip(typeof(Transform), "mParent", "mChildren");
        }

        private static void Skip(Type t, params string[] names)
        {
            foreach (string n in names)
            {
                FieldInfo f = t.GetField(n, InstanceFields);
                if (f != null)
                {
                    sSkip.Add(f);
                }
            }
        }

        internal static bool IsEngineType(Type t)
        {
            return t.Assembly == sEngineAssembly;
        }

        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (go == null && comp != null)
            {
                go = comp.gameObject;
            }
            if (go == null)
            {
                Object copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = BuildTree(go, map);
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            clone.name = go.name + "(Clone)";

            Activation.Change(clone, delegate
            {
                clone.mIsAsset = false;
                if (parent != null)
                {
                    parent.AdoptForClone(clone.transform);
                }
                else
                {
                    SceneRoots.Add(clone);
                }
            });
            if (parent != null && worldStays)
            {
                // Only the world position is restored here, while Unity keeps the world rotation
                // and scale as well when instantiateInWorldSpace is true.
                clone.transform.position = go.transform.position;
            }

            return comp != null ? (Object)map[comp] : clone;
        }

        internal static void Place(Object o, Vector3 position, Quaternion rotation)
        {
            Transform t = null;
            if (o is GameObject)
            {
                t = ((GameObject)o).transform;
            }
            else if (o is Component)
            {
                t = ((Component)o).transform;
            }
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
        }

        // Builds the clone's objects (inactive: kept as an asset until linked) and fills map original -> clone.
        private static GameObject BuildTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.SetActiveSilently(src.activeSelf);
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.mPlaceholder = src.mPlaceholder;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.ComponentList)
            {
                if (c is Transform || c.mDestroyed)
                {
                    continue;
                }
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.Attach(dst);
                dst.ComponentList.Add(n);
                map[c] = n;
            }
            Transform st = src.transform;
            for (int i = 0; i < st.childCount; i++)
            {
                GameObject child = BuildTree(st.GetChild(i).gameObject, map);
                child.mIsAsset = false;
                dst.transform.AdoptForClone(child.transform);
            }
            return dst;
        }

        private static FieldInfo[] Fields(Type type)
        {
            lock (sFieldCache)
            {
                FieldInfo[] fields;
                if (sFieldCache.TryGetValue(type, out fields))
                {
                    return fields;
                }
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(InstanceFields))
                    {
                        if (sSkip.Contains(f))
                        {
                            continue;
                        }
                        if (IsEngineType(t) || IsSerialized(f))
                        {
                            list.Add(f);
                        }
                    }
                }
                fields = list.ToArray();
                sFieldCache[type] = fields;
                return fields;
            }
        }

        // A field the engine's serializer keeps: public or [SerializeField], not static, const, readonly or [NonSerialized].
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return IsSerializableType(f.FieldType);
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                // Jagged arrays and lists of lists pass this check and are copied, unlike Unity,
                // whose serializer skips nested containers. For example, int[][] gives true
                // through int[] and then int.
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(t.GetGenericArguments()[0]);
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericTypeDefinition)
            {
                return false;
            }
            if (t.IsValueType)
            {
                return IsEngineType(t) || t.IsSerializable;
            }
            return t.IsSerializable || typeof(Events.UnityEventBase).IsAssignableFrom(t);
        }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object v = f.GetValue(src);
                f.SetValue(dst, CopyValue(v, map, IsEngineType(f.DeclaringType), 0));
            }
        }

        private static object CopyValue(object v, Dictionary<object, object> map, bool engineField, int depth)
        {
            if (v == null)
            {
                return null;
            }
            Object uo = v as Object;
            if (uo != null || v is Object)
            {
                object mapped;
                return map.TryGetValue(v, out mapped) ? mapped : v;
            }
            Type t = v.GetType();
            // A struct is returned as it stands, so arrays or lists inside a serializable struct
            // stay shared between original and clone. Unity's serializer gives the clone its own.
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType)
            {
                return v;
            }
            if (v is Delegate)
            {
                return engineField ? v : null;
            }
            if (v is Events.UnityEventBase)
            {
                Events.UnityEventBase copy = (Events.UnityEventBase)Activator.CreateInstance(t, true);
                ((Events.UnityEventBase)v).CopyPersistent(copy, o => { object m; return map.TryGetValue(o, out m) ? (Object)m : o; });
                return copy;
            }
            if (depth > 10)
            {
                return null;
            }
            Array arr = v as Array;
            if (arr != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    copy.SetValue(CopyValue(arr.GetValue(i), map, engineField, depth + 1), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in src)
                {
                    copy.Add(CopyValue(e, map, engineField, depth + 1));
                }
                return copy;
            }
            if (t.IsSerializable && !IsEngineType(t) && t.Assembly != typeof(object).Assembly)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                {
                    // Every instance field of a nested serializable class is copied, private and
                    // non-serialized ones too, not only the fields that Unity's serializer keeps.
                    foreach (FieldInfo f in bt.GetFields(InstanceFields))
                    {
                        if (f.IsStatic)
                        {
                            continue;
                        }
                        f.SetValue(copy, CopyValue(f.GetValue(v), map, false, depth + 1));
                    }
                }
                return copy;
            }
            return v;
        }
    }
}
