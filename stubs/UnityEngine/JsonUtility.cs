// Stand-in for Unity's UnityEngine.JsonUtility: called members only. Like the engine's serializer it writes and reads
// the fields (public or [SerializeField], not [NonSerialized]) of plain classes and structs, base class fields first:
// numbers, bools, strings, enums (as numbers), arrays and List<T> of these, nested objects; properties and
// dictionaries are left out. Reading overwrites only the fields named in the text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private const int MaxDepth = 10;

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // Indented output here uses the writer's two-space indent, while Unity's pretty
                // print indents by four spaces.
                JsonWriterOptions options = new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, options))
                {
                    WriteObject(w, obj, 0);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        /// <summary>
        /// Types deriving from MonoBehaviour or ScriptableObject are built through New here like
        /// any other type, whereas Unity refuses them with an ArgumentException and expects
        /// FromJsonOverwrite instead.
        /// </summary>
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            object target = New(type);
            FromJsonOverwrite(json, ref target);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null)
            {
                throw new ArgumentNullException("objectToOverwrite");
            }
            if (objectToOverwrite.GetType().IsValueType)
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + objectToOverwrite.GetType().Name + "'.");
            }
            FromJsonOverwrite(json, ref objectToOverwrite);
        }

        private static void FromJsonOverwrite(string json, ref object target)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                target = ReadInto(doc.RootElement, target, 0);
            }
        }

        // ---------------------------------------------------------------- fields

        private static List<FieldInfo> Fields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(InstanceFields))
                {
                    if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
                    {
                        continue;
                    }
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                    {
                        continue;
                    }
                    if (Supported(f.FieldType))
                    {
                        fields.Add(f);
                    }
                }
            }
            return fields;
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static bool Supported(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && Supported(t.GetElementType()) && !t.GetElementType().IsArray && !IsList(t.GetElementType());
            }
            if (IsList(t))
            {
                Type e = t.GetGenericArguments()[0];
                return Supported(e) && !e.IsArray && !IsList(e);
            }
            if (t.IsInterface || t.IsAbstract || typeof(Delegate).IsAssignableFrom(t) || t.IsPointer || t == typeof(decimal) || t == typeof(DateTime))
            {
                return false;
            }
            if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal))
            {
                return false;
            }
            // Any remaining class or struct counts as supported whether or not it carries
            // [Serializable], whereas Unity skips fields whose own custom type lacks that
            // attribute.
            return t.IsValueType || t.IsClass;
        }

        private static object New(Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            if (type == typeof(string))
            {
                return "";
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        // ---------------------------------------------------------------- writing

        private static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            if (obj != null && depth <= MaxDepth)
            {
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.GetValue(obj), f.FieldType, depth + 1);
                }
            }
            w.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter w, object v, Type type, int depth)
        {
            if (type == typeof(string))
            {
                w.WriteStringValue((string)v ?? "");
            }
            else if (type == typeof(bool))
            {
                w.WriteBooleanValue((bool)v);
            }
            else if (type == typeof(char))
            {
                w.WriteNumberValue((int)(char)v);
            }
            else if (type.IsEnum)
            {
                w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
            }
            else if (type == typeof(float))
            {
                w.WriteNumberValue((float)v);
            }
            else if (type == typeof(double))
            {
                w.WriteNumberValue((double)v);
            }
            else if (type == typeof(ulong))
            {
                w.WriteNumberValue((ulong)v);
            }
            else if (type.IsPrimitive)
            {
                w.WriteNumberValue(Convert.ToInt64(v, CultureInfo.InvariantCulture));
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                w.WriteStartObject();
                w.WriteNumber("instanceID", v == null ? 0 : ((Object)v).GetInstanceID());
                w.WriteEndObject();
            }
            else if (type.IsArray || IsList(type))
            {
                Type e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null)
                {
                    foreach (object item in (IEnumerable)v)
                    {
                        WriteValue(w, item, e, depth);
                    }
                }
                w.WriteEndArray();
            }
            else
            {
                WriteObject(w, v ?? (depth <= MaxDepth ? New(type) : null), depth);
            }
        }

        // ---------------------------------------------------------------- reading

        private static object ReadInto(JsonElement e, object target, int depth)
        {
            if (depth > MaxDepth || e.ValueKind != JsonValueKind.Object)
            {
                return target;
            }
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                JsonElement v;
                if (!e.TryGetProperty(f.Name, out v))
                {
                    continue;
                }
                bool ok;
                object value = Read(v, f.FieldType, f.GetValue(target), depth + 1, out ok);
                if (ok)
                {
                    f.SetValue(target, value);
                }
            }
            return target;
        }

        private static object Read(JsonElement e, Type type, object existing, int depth, out bool ok)
        {
            ok = true;
            try
            {
                if (type == typeof(string))
                {
                    if (e.ValueKind == JsonValueKind.String)
                    {
                        return e.GetString();
                    }
                    if (e.ValueKind == JsonValueKind.Number || e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False)
                    {
                        return e.GetRawText();
                    }
                }
                else if (type == typeof(bool))
                {
                    if (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False)
                    {
                        return e.GetBoolean();
                    }
                    if (e.ValueKind == JsonValueKind.Number)
                    {
                        return e.GetDouble() != 0;
                    }
                }
                else if (type.IsEnum)
                {
                    if (e.ValueKind == JsonValueKind.Number)
                    {
                        return Enum.ToObject(type, e.GetInt64());
                    }
                    if (e.ValueKind == JsonValueKind.String)
                    {
                        return Enum.Parse(type, e.GetString(), true);
                    }
                }
                else if (type.IsPrimitive)
                {
                    double d;
                    if (e.ValueKind == JsonValueKind.Number)
                    {
                        if (type == typeof(float) || type == typeof(double))
                        {
                            return Convert.ChangeType(e.GetDouble(), type, CultureInfo.InvariantCulture);
                        }
                        long l;
                        if (e.TryGetInt64(out l))
                        {
                            return Convert.ChangeType(l, type, CultureInfo.InvariantCulture);
                        }
                        return Convert.ChangeType(Math.Truncate(e.GetDouble()), type, CultureInfo.InvariantCulture);
                    }
                    if (e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    {
                        return Convert.ChangeType(type == typeof(float) || type == typeof(double) ? d : Math.Truncate(d), type, CultureInfo.InvariantCulture);
                    }
                }
                else if (typeof(Object).IsAssignableFrom(type))
                {
                    ok = false;
                    return null;
                }
                else if (type.IsArray || IsList(type))
                {
                    if (e.ValueKind == JsonValueKind.Array)
                    {
                        Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                        List<object> items = new List<object>();
                        foreach (JsonElement item in e.EnumerateArray())
                        {
                            bool itemOk;
                            object iv = Read(item, et, null, depth, out itemOk);
                            items.Add(itemOk ? iv : (et.IsValueType ? Activator.CreateInstance(et) : null));
                        }
                        if (type.IsArray)
                        {
                            Array a = Array.CreateInstance(et, items.Count);
                            for (int i = 0; i < items.Count; i++)
                            {
                                a.SetValue(items[i], i);
                            }
                            return a;
                        }
                        IList list = (IList)Activator.CreateInstance(type);
                        foreach (object item in items)
                        {
                            list.Add(item);
                        }
                        return list;
                    }
                }
                else if (e.ValueKind == JsonValueKind.Object)
                {
                    object target = existing ?? New(type);
                    return ReadInto(e, target, depth);
                }
            }
            catch (Exception)
            {
            }
            ok = false;
            return null;
        }
    }
}
