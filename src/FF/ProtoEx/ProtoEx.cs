/*
 * Encodes values into a self-describing binary form and decodes them back. Serialize runs a Writer
 * over a MemoryStream, Deserialize runs a Reader over a byte range, and both recurse value by
 * value, keyed by a leading type byte. Protocol objects are described by ContractInfo, built once
 * per type by reflection from ProtoExField members sorted by tag. ContractRegistry maps
 * ProtoExContract ids to types, so a reader can restore the concrete type behind an object field.
 * Both caches are static and lock-guarded; ContractInfo registers its type when built, and a
 * registry miss scans each loaded assembly once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using FF.Common;

namespace FF.ProtoEx
{
    /// <summary>
    /// ProtoEx 二进制编解码。
    /// 每个值以一个类型字节开头（自描述），因此 object 字段、未知字段都能正确读写：
    /// 协议对象 = OBJECT, 协议 id, 若干 (字段 tag, 值), 0；列表 = LIST, 个数, 各元素；字典 = MAP, 个数, 键值对；
    /// 整数为 zigzag varint，浮点为小端 IEEE，字符串为 UTF-8（长度前缀）。
    /// </summary>
    public static class ProtoEx
    {
        /// <summary>
        /// Type bytes come before every value and are part of the wire format, so changing or
        /// reusing one makes existing data decode as another type; NULL, FALSE and TRUE carry no
        /// payload.
        /// </summary>
        internal const byte NULL = 0;
        internal const byte FALSE = 1;
        internal const byte TRUE = 2;
        internal const byte INT32 = 3;
        internal const byte INT64 = 4;
        internal const byte UINT32 = 5;
        internal const byte UINT64 = 6;
        internal const byte BYTE = 7;
        internal const byte SBYTE = 8;
        internal const byte INT16 = 9;
        internal const byte UINT16 = 10;
        internal const byte CHAR = 11;
        internal const byte FLOAT = 12;
        internal const byte DOUBLE = 13;
        internal const byte STRING = 14;
        internal const byte BYTES = 15;
        internal const byte OBJECT = 16;
        internal const byte LIST = 17;
        internal const byte MAP = 18;
        internal const byte DECIMAL = 19;
        internal const byte DATETIME = 20;

        /// <summary>
        /// Shared by Writer and Reader for string and decimal text; false means no byte order mark.
        /// </summary>
        private static readonly UTF8Encoding UTF8 = new UTF8Encoding(false);

        // ---------------- 对外接口 ----------------

        /// <summary>
        /// 把 obj 编码进 buffer（从 offset 开始；放不下时另行分配），并把编码结果的副本加入 output（为 null 时新建）。
        /// 返回编码的字节数。
        /// </summary>
        public static int Serialize<T>(T obj, byte[] buffer, int offset, ref BytesList output)
        {
            // Encodes into a fresh array first so the length is known before checking whether it
            // fits; if buffer is null, offset is negative or the bytes do not fit, buffer is left
            // untouched.
            byte[] bytes = Serialize<T>(obj);
            if (buffer != null && offset >= 0 && offset + bytes.Length <= buffer.Length)
            {
                Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            }
            if (output == null)
            {
                output = new BytesList();
            }
            // The bytes go to output whether or not they were copied into buffer, and the returned
            // length is the same in both cases.
            output.Add(bytes, 0, bytes.Length);
            return bytes.Length;
        }

        /// <summary>
        /// 编码成字节数组
        /// </summary>
        public static byte[] Serialize<T>(T obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Writer w = new Writer(ms);
                // The writer picks each encoding from the runtime type of obj rather than T, so a
                // null encodes as the single byte NULL.
                w.WriteValue(obj, typeof(T));
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 从 buffer 的 offset 处解码一个 T
        /// </summary>
        public static void Deserialize<T>(byte[] buffer, int offset, out T result)
        {
            // Reads up to the end of the array; bytes after the first complete value are ignored.
            result = Deserialize<T>(buffer, offset, buffer.Length - offset);
        }

        public static T Deserialize<T>(byte[] buffer)
        {
            return Deserialize<T>(buffer, 0, buffer.Length);
        }

        public static T Deserialize<T>(byte[] buffer, int offset, int count)
        {
            // Every read is bounded by offset + count and throws EndOfStreamException when a value
            // runs past it.
            Reader r = new Reader(buffer, offset, count);
            object value = r.ReadValue(typeof(T));
            // Only reference-type targets can yield null here, since value-type targets already
            // get a default instance inside ReadValue.
            return value == null ? default(T) : (T)value;
        }

        public static object Deserialize(Type type, byte[] buffer, int offset, int count)
        {
            Reader r = new Reader(buffer, offset, count);
            // Returns the raw decoded value when type is null or object, otherwise the value
            // converted to type.
            return r.ReadValue(type);
        }

        /// <summary>
        /// 登记协议类型（通常不需要：未知 id 时会扫描已加载的程序集）
        /// </summary>
        public static void Register(Type type)
        {
            ContractRegistry.Register(type);
        }

        // ---------------- 写 ----------------

        private sealed class Writer
        {
            private readonly Stream mOut;

            public Writer(Stream output)
            {
                mOut = output;
            }

            private void Byte(byte b)
            {
                mOut.WriteByte(b);
            }

            /// <summary>
            /// Base-128 with the lowest seven bits first and the high bit set while more bytes
            /// follow: 300 is written as 0xAC then 0x02, values below 128 take one byte and a full
            /// ulong takes ten.
            /// </summary>
            private void VarUInt(ulong v)
            {
                while (v >= 0x80)
                {
                    mOut.WriteByte((byte)(v | 0x80));
                    v >>= 7;
                }
                mOut.WriteByte((byte)v);
            }

            private void VarInt(long v)
            {
                // ZigZag keeps small negatives short: v >> 63 is all ones for a negative v, so 0,
                // -1, 1, -2 map to 0, 1, 2, 3; Reader.VarInt reverses it.
                VarUInt((ulong)((v << 1) ^ (v >> 63)));
            }

            private void Raw(byte[] bytes)
            {
                // BitConverter uses machine order, so reversing on big-endian hosts keeps the
                // stream little-endian to match Reader.RawLE; the array is the fresh one from
                // GetBytes, so reversing it in place touches nothing else.
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(bytes);
                }
                mOut.Write(bytes, 0, bytes.Length);
            }

            public void WriteValue(object value, Type declared)
            {
                if (value == null)
                {
                    Byte(NULL);
                    return;
                }
                // Encoding follows the runtime type, so a value held in an object field still
                // writes its own exact type byte.
                Type type = value.GetType();
                // Enums are written as their underlying integer, e.g. an int-based enum becomes
                // INT32; Reader.Convert turns it back only when the target is an enum.
                if (type.IsEnum)
                {
                    type = Enum.GetUnderlyingType(type);
                    value = Convert.ChangeType(value, type);
                }
                switch (Type.GetTypeCode(type))
                {
                    // The value lives in the type byte itself, with no payload.
                    case TypeCode.Boolean: Byte((bool)value ? TRUE : FALSE); return;
                    case TypeCode.Int32: Byte(INT32); VarInt((int)value); return;
                    case TypeCode.Int64: Byte(INT64); VarInt((long)value); return;
                    case TypeCode.UInt32: Byte(UINT32); VarUInt((uint)value); return;
                    case TypeCode.UInt64: Byte(UINT64); VarUInt((ulong)value); return;
                    case TypeCode.Byte: Byte(BYTE); Byte((byte)value); return;
                    // Keeps the bits, so -1 is written as 0xFF and the reader's (sbyte) cast gives
                    // -1 again.
                    case TypeCode.SByte: Byte(SBYTE); Byte((byte)(sbyte)value); return;
                    case TypeCode.Int16: Byte(INT16); VarInt((short)value); return;
                    case TypeCode.UInt16: Byte(UINT16); VarUInt((ushort)value); return;
                    case TypeCode.Char: Byte(CHAR); VarUInt((char)value); return;
                    case TypeCode.Single: Byte(FLOAT); Raw(BitConverter.GetBytes((float)value)); return;
                    case TypeCode.Double: Byte(DOUBLE); Raw(BitConverter.GetBytes((double)value)); return;
                    // Stored as invariant-culture text, e.g. 1.50m as "1.50", which decimal.Parse
                    // restores with the same scale.
                    case TypeCode.Decimal: Byte(DECIMAL); WriteString(((decimal)value).ToString(System.Globalization.CultureInfo.InvariantCulture)); return;
                    // ToBinary packs ticks and Kind into one long, so FromBinary restores both.
                    case TypeCode.DateTime: Byte(DATETIME); VarInt(((DateTime)value).ToBinary()); return;
                    case TypeCode.String: Byte(STRING); WriteString((string)value); return;
                }
                // Must come before the IEnumerable branch: a byte[] is enumerable but is written
                // as a length and raw bytes, not one typed value per element.
                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    Byte(BYTES);
                    VarUInt((ulong)bytes.Length);
                    mOut.Write(bytes, 0, bytes.Length);
                    return;
                }
                // Dictionaries are enumerable too, so they are caught before the list branch; each
                // key and value carries its own type byte.
                IDictionary dic = value as IDictionary;
                if (dic != null)
                {
                    Byte(MAP);
                    VarUInt((ulong)dic.Count);
                    foreach (DictionaryEntry e in dic)
                    {
                        WriteValue(e.Key, null);
                        WriteValue(e.Value, null);
                    }
                    return;
                }
                // An enumerable type that has ProtoExField members is written as an object
                // instead. Items are buffered first because the count must come before them and
                // IEnumerable gives no count.
                if (value is IEnumerable && ContractInfo.Get(type).Fields.Count == 0)
                {
                    List<object> items = new List<object>();
                    foreach (object item in (IEnumerable)value)
                    {
                        items.Add(item);
                    }
                    Byte(LIST);
                    VarUInt((ulong)items.Count);
                    foreach (object item in items)
                    {
                        WriteValue(item, null);
                    }
                    return;
                }
                // Everything not matched above is treated as a protocol object.
                WriteObject(value, type);
            }

            private void WriteString(string s)
            {
                // The length prefix counts UTF-8 bytes, not chars, so "é" has length 2.
                byte[] b = UTF8.GetBytes(s);
                VarUInt((ulong)b.Length);
                mOut.Write(b, 0, b.Length);
            }

            private void WriteObject(object value, Type type)
            {
                ContractInfo info = ContractInfo.Get(type);
                // A type with an id but no fields is still written as OBJECT, id, 0; only a type
                // with neither is rejected.
                if (info.Fields.Count == 0 && info.Id == 0)
                {
                    throw new NotSupportedException("ProtoEx 无法编码类型 " + type.FullName + "（没有 ProtoExContract / ProtoExField）");
                }
                Byte(OBJECT);
                // The id passes through uint, so -1 becomes 0xFFFFFFFF, a five-byte varint that
                // ReadObject casts back to -1.
                VarUInt((ulong)(uint)info.Id);
                // Fields come in ascending tag order as sorted by ContractInfo; because each value
                // carries its type byte, a reader can skip tags it does not know.
                foreach (ContractField f in info.Fields)
                {
                    VarUInt((ulong)f.Tag);
                    WriteValue(f.Get(value), f.Type);
                }
                // Tag 0 ends the field list, which is why ProtoExFieldAttribute rejects tags below
                // 1.
                VarUInt(0);
            }
        }

        // ---------------- 读 ----------------

        private sealed class Reader
        {
            private readonly byte[] mBuf;
            /// <summary>
            /// Only moves forward; mEnd is one past the last readable byte, offset + count.
            /// </summary>
            private int mPos;
            private readonly int mEnd;

            public Reader(byte[] buffer, int offset, int count)
            {
                mBuf = buffer;
                mPos = offset;
                mEnd = offset + count;
            }

            private byte Byte()
            {
                if (mPos >= mEnd)
                {
                    throw new EndOfStreamException("ProtoEx 数据不完整");
                }
                return mBuf[mPos++];
            }

            private ulong VarUInt()
            {
                ulong result = 0;
                int shift = 0;
                while (true)
                {
                    byte b = Byte();
                    // Adds seven bits per byte, lowest group first: 0xAC 0x02 gives 0x2C | 2 << 7
                    // = 300.
                    result |= (ulong)(b & 0x7F) << shift;
                    if ((b & 0x80) == 0)
                    {
                        return result;
                    }
                    shift += 7;
                    // Allows at most ten bytes: a tenth byte with the continuation bit still set
                    // pushes shift to 70 and throws, so bad input cannot loop forever.
                    if (shift > 63)
                    {
                        throw new InvalidDataException("ProtoEx varint 过长");
                    }
                }
            }

            private long VarInt()
            {
                ulong v = VarUInt();
                // Reverses ZigZag: 3 gives (3 >> 1) ^ -(1) = 1 ^ -1 = -2, and even values map back
                // to non-negatives.
                return (long)(v >> 1) ^ -(long)(v & 1);
            }

            private byte[] Raw(int count)
            {
                // The bounds check comes before the allocation, so a corrupt length fails without
                // copying past mEnd.
                if (mPos + count > mEnd)
                {
                    throw new EndOfStreamException("ProtoEx 数据不完整");
                }
                byte[] b = new byte[count];
                Buffer.BlockCopy(mBuf, mPos, b, 0, count);
                mPos += count;
                return b;
            }

            private byte[] RawLE(int count)
            {
                byte[] b = Raw(count);
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(b);
                }
                return b;
            }

            private string String()
            {
                // checked turns a length above int.MaxValue into OverflowException instead of a
                // negative length.
                int len = checked((int)VarUInt());
                if (mPos + len > mEnd)
                {
                    throw new EndOfStreamException("ProtoEx 数据不完整");
                }
                string s = UTF8.GetString(mBuf, mPos, len);
                mPos += len;
                return s;
            }

            /// <summary>
            /// 读一个值，转换成 target 类型（target 为 null 或 object 时保持原样）
            /// </summary>
            public object ReadValue(Type target)
            {
                // Nullable targets are unwrapped to their underlying type, and object is treated
                // as no target, in which case the raw decoded value is kept.
                if (target != null)
                {
                    Type under = Nullable.GetUnderlyingType(target);
                    if (under != null)
                    {
                        target = under;
                    }
                    if (target == typeof(object))
                    {
                        target = null;
                    }
                }
                byte code = Byte();
                object raw;
                switch (code)
                {
                    // A NULL for a value-type target yields its default, e.g. 0 for int, so it can
                    // still be assigned or unboxed; reference targets get null.
                    case NULL: return target != null && target.IsValueType ? Activator.CreateInstance(target) : null;
                    case FALSE: raw = false; break;
                    case TRUE: raw = true; break;
                    case INT32: raw = (int)VarInt(); break;
                    case INT64: raw = VarInt(); break;
                    case UINT32: raw = (uint)VarUInt(); break;
                    case UINT64: raw = VarUInt(); break;
                    case BYTE: raw = Byte(); break;
                    case SBYTE: raw = (sbyte)Byte(); break;
                    case INT16: raw = (short)VarInt(); break;
                    case UINT16: raw = (ushort)VarUInt(); break;
                    case CHAR: raw = (char)VarUInt(); break;
                    case FLOAT: raw = BitConverter.ToSingle(RawLE(4), 0); break;
                    case DOUBLE: raw = BitConverter.ToDouble(RawLE(8), 0); break;
                    case DECIMAL: raw = decimal.Parse(String(), System.Globalization.CultureInfo.InvariantCulture); break;
                    case DATETIME: raw = DateTime.FromBinary(VarInt()); break;
                    case STRING: raw = String(); break;
                    case BYTES: raw = Raw(checked((int)VarUInt())); break;
                    // Containers and objects are built straight from target and returned directly,
                    // without passing through Convert.
                    case LIST: return ReadList(target);
                    case MAP: return ReadMap(target);
                    case OBJECT: return ReadObject(target);
                    default: throw new InvalidDataException("ProtoEx 未知的类型字节 " + code);
                }
                return Convert(raw, target);
            }

            private static object Convert(object raw, Type target)
            {
                // No target, or a value already of the target type, needs no conversion.
                if (target == null || target.IsInstanceOfType(raw))
                {
                    return raw;
                }
                if (target.IsEnum)
                {
                    // Enums accept any integer code: a UINT32 raw value for an int-based enum is
                    // first changed to int and then wrapped as the enum.
                    return Enum.ToObject(target, System.Convert.ChangeType(raw, Enum.GetUnderlyingType(target)));
                }
                if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                {
                    // Other primitive mismatches are converted, e.g. INT32 5 read into a long
                    // member becomes 5L; ChangeType throws OverflowException when the value does
                    // not fit.
                    return System.Convert.ChangeType(raw, target, System.Globalization.CultureInfo.InvariantCulture);
                }
                throw new InvalidDataException("ProtoEx 无法把 " + raw.GetType().Name + " 转换为 " + target.Name);
            }

            private object ReadList(Type target)
            {
                int count = checked((int)VarUInt());
                Type elem = ElementType(target);
                if (target != null && target.IsArray)
                {
                    // 每个元素至少占一个类型字节
                    if (count > mEnd - mPos)
                    {
                        throw new EndOfStreamException("ProtoEx 数据不完整");
                    }
                    // Each element is read with the element type, so values arrive converted, and
                    // SetValue unboxes them into the typed array.
                    Array arr = Array.CreateInstance(elem, count);
                    for (int i = 0; i < count; i++)
                    {
                        arr.SetValue(ReadValue(elem), i);
                    }
                    return arr;
                }
                Type listType = typeof(List<>).MakeGenericType(elem);
                IList list;
                // A concrete IList target such as List<int> is filled directly; interfaces,
                // abstract types and targets that are not IList get a List of the element type.
                if (target != null && !target.IsInterface && !target.IsAbstract && typeof(IList).IsAssignableFrom(target))
                {
                    list = (IList)Activator.CreateInstance(target);
                }
                else
                {
                    list = (IList)Activator.CreateInstance(listType);
                }
                for (int i = 0; i < count; i++)
                {
                    list.Add(ReadValue(elem));
                }
                // Interface targets such as IList<T> or IEnumerable<T> are already satisfied by
                // the List. Other targets need a constructor that takes the list, as HashSet<T>
                // has; otherwise Activator throws MissingMethodException.
                if (target != null && !target.IsInstanceOfType(list))
                {
                    // 其他集合（如 HashSet<T>）：用列表构造
                    return Activator.CreateInstance(target, list);
                }
                return list;
            }

            /// <summary>
            /// Takes T from IEnumerable&lt;T&gt;; a null or non-generic target falls back to
            /// object, so elements keep their raw types.
            /// </summary>
            private static Type ElementType(Type target)
            {
                if (target == null)
                {
                    return typeof(object);
                }
                if (target.IsArray)
                {
                    return target.GetElementType();
                }
                foreach (Type i in Interfaces(target))
                {
                    if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    {
                        return i.GetGenericArguments()[0];
                    }
                }
                return typeof(object);
            }

            private static IEnumerable<Type> Interfaces(Type t)
            {
                // GetInterfaces on an interface leaves out the interface itself, so a target of
                // IEnumerable<string> would otherwise yield only IEnumerable and lose the element
                // type.
                if (t.IsInterface)
                {
                    yield return t;
                }
                foreach (Type i in t.GetInterfaces())
                {
                    yield return i;
                }
            }

            private object ReadMap(Type target)
            {
                int count = checked((int)VarUInt());
                Type keyType = typeof(object);
                Type valueType = typeof(object);
                if (target != null)
                {
                    foreach (Type i in Interfaces(target))
                    {
                        if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                        {
                            Type[] args = i.GetGenericArguments();
                            keyType = args[0];
                            valueType = args[1];
                            break;
                        }
                    }
                }
                IDictionary dic;
                // Concrete targets are created directly and must implement IDictionary or the cast
                // throws; interfaces such as IDictionary<K,V>, abstract types and null get a
                // Dictionary<K,V>.
                if (target != null && !target.IsInterface && !target.IsAbstract)
                {
                    dic = (IDictionary)Activator.CreateInstance(target);
                }
                else
                {
                    dic = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(keyType, valueType));
                }
                for (int i = 0; i < count; i++)
                {
                    object k = ReadValue(keyType);
                    object v = ReadValue(valueType);
                    // The indexer is used, so a repeated key keeps its last value instead of
                    // throwing.
                    dic[k] = v;
                }
                return dic;
            }

            private object ReadObject(Type target)
            {
                int id = (int)(uint)VarUInt();
                Type type = null;
                if (id != 0)
                {
                    type = ContractRegistry.Find(id);
                }
                // The registered type wins when it fits the target, so a derived contract in a
                // base-typed field comes back as the derived type. Id 0, an unknown id or an
                // unrelated type falls back to the declared target.
                if (type == null || (target != null && !target.IsAssignableFrom(type)))
                {
                    type = target;
                }
                if (type == null)
                {
                    // With no target, such as inside an object field or a list of object, the id
                    // is the only source of the type.
                    throw new InvalidDataException("ProtoEx 未知的协议 id " + id);
                }
                ContractInfo info = ContractInfo.Get(type);
                // Fields are assigned one at a time as tags arrive; members whose tags are absent
                // keep whatever NewInstance gave them.
                object obj = info.NewInstance();
                while (true)
                {
                    int tag = checked((int)VarUInt());
                    if (tag == 0)
                    {
                        break;
                    }
                    ContractField f = info.Find(tag);
                    // A tag this type does not know is consumed by reading with no target, which
                    // takes exactly one complete value, nested lists and objects included.
                    if (f == null)
                    {
                        ReadValue(null); // 未知字段：跳过
                        continue;
                    }
                    // Reflection assignment needs a matching type, which is why the value is read
                    // with f.Type as its target.
                    f.Set(obj, ReadValue(f.Type));
                }
                return obj;
            }
        }
    }

    /// <summary>
    /// 协议 id -> 类型
    /// </summary>
    internal static class ContractRegistry
    {
        /// <summary>
        /// Shared by explicit registration, ContractInfo construction and the assembly scan, all
        /// under a lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<int, Type> sTypes = new Dictionary<int, Type>();
        /// <summary>
        /// Each assembly is scanned at most once; assemblies loaded later are picked up on the next
        /// lookup miss.
        /// </summary>
        private static readonly HashSet<Assembly> sScanned = new HashSet<Assembly>();

        public static void Register(Type type)
        {
            ProtoExContractAttribute attr = (ProtoExContractAttribute)Attribute.GetCustomAttribute(type, typeof(ProtoExContractAttribute), false);
            if (attr == null)
            {
                return;
            }
            lock (sTypes)
            {
                // Explicit registration overwrites any type already stored under the same id.
                sTypes[attr.Id] = type;
            }
        }

        public static Type Find(int id)
        {
            lock (sTypes)
            {
                Type t;
                if (sTypes.TryGetValue(id, out t))
                {
                    return t;
                }
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    // Dynamic assemblies are skipped.
                    if (sScanned.Contains(asm) || asm.IsDynamic)
                    {
                        continue;
                    }
                    sScanned.Add(asm);
                    Type[] types;
                    try
                    {
                        types = asm.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        // On a partial load the loadable types are still used; the failed entries
                        // are null and are skipped below.
                        types = ex.Types;
                    }
                    foreach (Type type in types)
                    {
                        if (type == null)
                        {
                            continue;
                        }
                        ProtoExContractAttribute attr = (ProtoExContractAttribute)Attribute.GetCustomAttribute(type, typeof(ProtoExContractAttribute), false);
                        // During a scan the first type seen for an id is kept, so an earlier
                        // registration is not replaced; every contract type found is recorded, not
                        // only the one asked for.
                        if (attr != null && !sTypes.ContainsKey(attr.Id))
                        {
                            sTypes[attr.Id] = type;
                        }
                    }
                }
                // Still null if no scanned assembly declares the id.
                sTypes.TryGetValue(id, out t);
                return t;
            }
        }
    }

    /// <summary>
    /// 协议类型中的一个字段
    /// </summary>
    internal sealed class ContractField
    {
        /// <summary>
        /// ContractInfo sets exactly one of Field and Property; Type is the member's declared type,
        /// which the reader uses as its conversion target.
        /// </summary>
        public int Tag;
        public Type Type;
        public FieldInfo Field;
        public PropertyInfo Property;

        public object Get(object obj)
        {
            return Field != null ? Field.GetValue(obj) : Property.GetValue(obj, null);
        }

        public void Set(object obj, object value)
        {
            if (Field != null)
            {
                Field.SetValue(obj, value);
            }
            else
            {
                Property.SetValue(obj, value, null);
            }
        }
    }

    /// <summary>
    /// 协议类型的信息（id、按 tag 排序的字段），按类型缓存
    /// </summary>
    internal sealed class ContractInfo
    {
        /// <summary>
        /// DeclaredOnly with NonPublic finds the private members of one class level at a time,
        /// which is why the constructor walks the base types itself.
        /// </summary>
        private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, ContractInfo> sCache = new Dictionary<Type, ContractInfo>();

        public readonly Type Type;
        public readonly int Id;
        /// <summary>
        /// Sorted by tag once built; Writer depends on this order, and an empty list makes an
        /// enumerable type encode as a list.
        /// </summary>
        public readonly List<ContractField> Fields = new List<ContractField>();
        private readonly Dictionary<int, ContractField> mByTag = new Dictionary<int, ContractField>();
        private readonly ConstructorInfo mCtor;

        /// <summary>
        /// 由 MessageMapping 登记的创建函数
        /// </summary>
        public Func<object> Creator;

        /// <summary>
        /// Builds lazily and caches one instance per type under the cache lock; while holding it, a
        /// new ContractInfo can take the ContractRegistry lock, so the nesting order is sCache and
        /// then sTypes.
        /// </summary>
        public static ContractInfo Get(Type type)
        {
            lock (sCache)
            {
                ContractInfo info;
                if (!sCache.TryGetValue(type, out info))
                {
                    info = new ContractInfo(type);
                    sCache[type] = info;
                }
                return info;
            }
        }

        private ContractInfo(Type type)
        {
            Type = type;
            ProtoExContractAttribute attr = (ProtoExContractAttribute)Attribute.GetCustomAttribute(type, typeof(ProtoExContractAttribute), false);
            if (attr != null)
            {
                Id = attr.Id;
                // Any contract type that is encoded or decoded becomes findable by id from then
                // on.
                ContractRegistry.Register(type);
            }
            // Walks from the type toward object, so derived members are seen first and win when a
            // base class uses the same tag.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(ALL))
                {
                    ProtoExFieldAttribute fa = (ProtoExFieldAttribute)Attribute.GetCustomAttribute(f, typeof(ProtoExFieldAttribute));
                    if (fa != null && !mByTag.ContainsKey(fa.Tag))
                    {
                        Add(new ContractField { Tag = fa.Tag, Type = f.FieldType, Field = f });
                    }
                }
                foreach (PropertyInfo p in t.GetProperties(ALL))
                {
                    ProtoExFieldAttribute fa = (ProtoExFieldAttribute)Attribute.GetCustomAttribute(p, typeof(ProtoExFieldAttribute));
                    // Properties need both accessors, since they are read when writing and
                    // assigned when reading.
                    if (fa != null && p.CanRead && p.CanWrite && !mByTag.ContainsKey(fa.Tag))
                    {
                        Add(new ContractField { Tag = fa.Tag, Type = p.PropertyType, Property = p });
                    }
                }
            }
            Fields.Sort((a, b) => a.Tag.CompareTo(b.Tag));
            // Any parameterless constructor, public or not; null when there is none, which
            // NewInstance handles.
            mCtor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }

        private void Add(ContractField f)
        {
            Fields.Add(f);
            mByTag[f.Tag] = f;
        }

        public ContractField Find(int tag)
        {
            ContractField f;
            mByTag.TryGetValue(tag, out f);
            return f;
        }

        /// <summary>
        /// 新建实例：有无参构造函数时调用它，否则不经构造函数创建
        /// </summary>
        public object NewInstance()
        {
            // Tries a creator set through MessageMapping first, then the parameterless
            // constructor, then a default value type. Last comes an object built without running
            // any constructor, so field initializers do not run either.
            if (Creator != null)
            {
                return Creator();
            }
            if (mCtor != null)
            {
                return mCtor.Invoke(null);
            }
            if (Type.IsValueType)
            {
                return Activator.CreateInstance(Type);
            }
            return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(Type);
        }
    }
}
