// Stand-in for the art the game was built with (prefabs, their children and the objects their serialized fields
// point at): no art ships, so what the code looks up on a placeholder object is made blank on demand.
// Also the engine serializer's habit of never leaving a serialized string, array, list or [Serializable] field null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Placeholders
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private const int MaxDepth = 4;

        [ThreadStatic]
        private static int sDepth;

        // Creates the missing GameObjects along path under t (each a placeholder), returning the last one.
        internal static Transform CreatePath(Transform t, string path)
        {
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = t.FindExisting(part);
                if (next == null)
                {
                    GameObject go = new GameObject(part);
                    go.mPlaceholder = true;
                    go.transform.SetParent(t, false);
                    next = go.transform;
                    Resources.Fill(Resources.ChildFiller, go);
                }
                t = next;
            }
            return t;
        }

        // Fills the serialized fields of a game component on a placeholder object: objects with blank placeholders,
        // the rest with empty values.
        internal static void FillSerializedFields(Component c)
        {
            if (Cloner.IsEngineType(c.GetType()) || sDepth >= MaxDepth)
            {
                return;
            }
            sDepth++;
            try
            {
                for (Type t = c.GetType(); t != null && !Cloner.IsEngineType(t); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(InstanceFields))
                    {
                        if (!Cloner.IsSerialized(f))
                        {
                            continue;
                        }
                        object v = f.GetValue(c);
                        if (v != null)
                        {
                            continue;
                        }
                        if (typeof(Object).IsAssignableFrom(f.FieldType))
                        {
                            f.SetValue(c, MakeObject(c, f.Name, f.FieldType));
                        }
                        else
                        {
                            f.SetValue(c, MakeList(c, f) ?? MakeEmpty(f.FieldType, 0));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                sDepth--;
            }
        }

        // Only the empty values (strings, arrays, lists, [Serializable] classes), as for any component added.
        internal static void FillSerializableDefaults(Component c)
        {
            if (Cloner.IsEngineType(c.GetType()))
            {
                return;
            }
            for (Type t = c.GetType(); t != null && !Cloner.IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(InstanceFields))
                {
                    if (Cloner.IsSerialized(f) && !typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null)
                    {
                        f.SetValue(c, MakeEmpty(f.FieldType, 0));
                    }
                }
            }
        }

        // The object a field names: the owner's own child whose name matches the field's (case, m_/_/m prefixes and a
        // trailing "Catcher" aside), as the prefab holds it (not a same-named object deeper down, which is another
        // component's), else a new child named as a prefab would name it (see ObjectName, Resources.PrefabObjectName).
        private static GameObject ChildFor(Component owner, string fieldName)
        {
            Func<Type, string, string> named = Resources.PrefabObjectName;
            string name = (named == null ? null : named(owner.GetType(), fieldName)) ?? ObjectName(fieldName);
            string key = ObjectName(name).ToLowerInvariant();
            Transform t = owner.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                if (ObjectName(c.name).ToLowerInvariant() == key)
                {
                    c.gameObject.mPlaceholder = true;
                    return c.gameObject;
                }
            }
            return CreatePath(owner.transform, name).gameObject;
        }

        // The prefab's name for the object a field points at, as Unity names objects: the field's name less an m_, _ or
        // m prefix and a trailing "Catcher", first letter upper-case (addFriendBtn -> AddFriendBtn, m_entryNameText ->
        // EntryNameText, openBtnCatcher -> OpenBtn), the names the views' catchers filter on.
        private static string ObjectName(string fieldName)
        {
            string n = fieldName ?? "";
            if (n.StartsWith("m_", StringComparison.Ordinal))
            {
                n = n.Substring(2);
            }
            else if (n.StartsWith("_", StringComparison.Ordinal))
            {
                n = n.Substring(1);
            }
            else if (n.Length > 1 && n[0] == 'm' && char.IsUpper(n[1]))
            {
                n = n.Substring(1);
            }
            if (n.Length > "Catcher".Length && n.EndsWith("Catcher", StringComparison.Ordinal))
            {
                n = n.Substring(0, n.Length - "Catcher".Length);
            }
            return n.Length == 0 ? n : char.ToUpperInvariant(n[0]) + n.Substring(1);
        }

        private static Object MakeObject(Component owner, string fieldName, Type type)
        {
            if (type == typeof(GameObject))
            {
                return ChildFor(owner, fieldName);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                Type concrete = Concrete(type);
                if (concrete == null)
                {
                    // an abstract component the prefab's object (named by Resources.PrefabObjectName) carries a subclass of
                    Func<Type, string, string> named = Resources.PrefabObjectName;
                    return named != null && named(owner.GetType(), fieldName) != null ? ChildFor(owner, fieldName).GetComponent(type) : null;
                }
                GameObject child = ChildFor(owner, fieldName);
                if (typeof(Transform).IsAssignableFrom(concrete))
                {
                    return child.transform;
                }
                return child.GetComponent(concrete);
            }
            if (type.IsAbstract || type == typeof(Object))
            {
                return null;
            }
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = fieldName;
            return asset;
        }

        // A list or array field holding the elements the prefab's author placed (Resources.PrefabListLength): objects
        // named after the field and their index (tabContent -> TabContent0, TabContent1...), an enum's values in order,
        // blank values; null when the host names no elements.
        private static object MakeList(Component owner, FieldInfo f)
        {
            Type type = f.FieldType;
            bool isList = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            Func<Type, string, int> length = Resources.PrefabListLength;
            int n = (!type.IsArray && !isList) || length == null ? 0 : length(owner.GetType(), f.Name);
            if (n <= 0)
            {
                return null;
            }
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            IList list = type.IsArray ? (IList)Array.CreateInstance(element, n) : (IList)Activator.CreateInstance(type);
            Array values = element.IsEnum ? Enum.GetValues(element) : null;
            for (int i = 0; i < n; i++)
            {
                object v;
                if (typeof(Object).IsAssignableFrom(element))
                {
                    v = MakeObject(owner, f.Name + i, element);
                }
                else if (values != null)
                {
                    v = i < values.Length ? values.GetValue(i) : Activator.CreateInstance(element);
                }
                else
                {
                    v = element.IsValueType ? Activator.CreateInstance(element) : MakeEmpty(element, 0);
                }
                if (type.IsArray)
                {
                    list[i] = v;
                }
                else
                {
                    list.Add(v);
                }
            }
            return list;
        }

        private static Type Concrete(Type type)
        {
            if (!type.IsAbstract && !type.IsInterface)
            {
                return type;
            }
            if (type.IsAssignableFrom(typeof(UI.Image)))
            {
                return typeof(UI.Image);
            }
            if (type.IsAssignableFrom(typeof(UI.Button)))
            {
                return typeof(UI.Button);
            }
            if (type.IsAssignableFrom(typeof(UI.VerticalLayoutGroup)))
            {
                return typeof(UI.VerticalLayoutGroup);
            }
            return null;
        }

        internal static object MakeEmpty(Type type, int depth)
        {
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            if (type.IsValueType || depth > 6 || typeof(Object).IsAssignableFrom(type))
            {
                return null;
            }
            try
            {
                object o = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                if (!Cloner.IsEngineType(type))
                {
                    for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(InstanceFields))
                        {
                            if (Cloner.IsSerialized(f) && !typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(o) == null && f.FieldType != type)
                            {
                                f.SetValue(o, MakeEmpty(f.FieldType, depth + 1));
                            }
                        }
                    }
                }
                return o;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
