/*
 * Holds string-keyed Property values, loaded from text or set directly, and writes them back in
 * the same line form. SetPropertiesText reads "key=value" lines, skips "#" comment lines, and
 * appends lines starting with "->" to the property read just before. Each Property keeps its raw
 * string and converts on demand to string, bool, int, long, float or double, caching each parsed
 * result until Value is set to different text.
 */
using FF.Common;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Assets.Src.Core.Common
{
    public class Properties
    {
        private Dictionary<string, Property> mData = new Dictionary<string, Property>();

        public Properties()
        {

        }

        /// <summary>
        /// Parses with allowCover false, so a repeated key in the text throws.
        /// </summary>
        public Properties(string text)
        {
            SetPropertiesText(text);
        }

        /// <summary>
        /// 获取属性总数
        /// </summary>
        public int Count
        {
            get
            {
                return mData.Count;
            }
        }

        /// <summary>
        /// 按照属性文本导入数据
        /// </summary>
        /// <param name="text"></param>
        /// <param name="allowCover"></param>
        public void SetPropertiesText(string text, bool allowCover = false)
        {
            using (StringReader _sr = new StringReader(text))
            {
                string _line;
                string _key = null;
                string _value = null;
                int _idx = -1;
                Property _v = null;

                while ((_line = _sr.ReadLine()) != null)
                {
                    // Trimming first lets indented "#" and "->" lines count; trailing spaces stay
                    // part of the key or value.
                    _line = _line.TrimStart();
                    if (_line.StartsWith("#")) //注释行
                        continue;

                    _idx = _line.IndexOf("->");
                    // A "->" line extends the last parsed property with the text after the arrow,
                    // adding no separator, so "a=Hello" followed by "->World" gives "HelloWorld".
                    // Before any property exists, such a line falls through to the "=" check
                    // instead.
                    if (_idx == 0 && _v.IsNotNull())
                    {
                        _v.Append(_line.Substring(_idx + 2));
                    }
                    else
                    {
                        _idx = _line.IndexOf("=");
                        // Splits at the first "=", so "a=b=c" gives key "a" and value "b=c"; lines
                        // without "=" are skipped.
                        if (_idx >= 0)
                        {
                            _key = _line.Substring(0, _idx);
                            _value = _line.Substring(_idx + 1);

                            _v = new Property() { Value = _value };

                            if (allowCover)
                            {
                                mData[_key] = _v;
                            }
                            else
                            {
                                // Keys stored by earlier calls count too, and lines read before
                                // the duplicate stay stored when it throws.
                                if (mData.ContainsKey(_key))
                                    throw new System.Exception("相同Values Key已存在, Key : " + _key);
                                mData[_key] = _v;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indexes the dictionary directly, so a missing key throws KeyNotFoundException; the
        /// this[key] getter returns null instead.
        /// </summary>
        public Property Get(string key)
        {
            return mData[key];
        }

        public bool Has(string key)
        {
            return mData.ContainsKey(key);
        }

        public void Set(string key, Property p)
        {
            this.mData[key] = p;
        }

        /// <summary>
        /// Copies entries from ps, overwriting existing keys; the same Property objects are stored,
        /// not clones.
        /// </summary>
        public void Set(Properties ps)
        {
            foreach (var ite in ps.GetProperties())
            {
                Set(ite.Key, ite.Value);
            }
        }

        public void Remove(string key)
        {
            mData.Remove(key);
        }

        public void SetString(string key, string str)
        {
            mData[key] = new Property() { Value = str };
        }

        /// <summary>
        /// 获取属性,如果属性不存在返回null
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Property this[string key]
        {
            get
            {
                return Has(key) ? Get(key) : null;
            }
            set
            {
                Set(key, value);
            }
        }

        public Property this[string key, Property defValue]
        {
            get
            {
                return Has(key) ? Get(key) : defValue;
            }
        }

        /// <summary>
        /// Returns the backing dictionary itself, so changes made through it alter this object.
        /// </summary>
        public ICollection<KeyValuePair<string, Property>> GetProperties()
        {
            return mData;
        }

        /// <summary>
        /// Writes the raw Value text, so escaped "\n" pairs stay escaped instead of becoming line
        /// breaks.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _ret = new StringBuilder();
            foreach (var ite in mData)
            {
                _ret.Append(ite.Key);
                _ret.Append("=");
                _ret.AppendLine(ite.Value.Value);
            }
            return _ret.ToString();
        }

        /// <summary>
        /// 提供数据转化
        /// </summary>
        public class Property
        {
            public Property()
            {

            }

            /// <summary>
            /// Raw text; the nullable fields below cache each parse so repeated conversions reuse
            /// it.
            /// </summary>
            string mValue = string.Empty;

            bool? mBoolValue;
            int? mIntValue;
            long? mLongValue;
            float? mFloatValue;
            double? mDoubleValue;

            public string Value
            {
                get
                {
                    return mValue;
                }
                set
                {
                    // Caches are cleared only when the text really changes, so the next conversion
                    // parses again.
                    if (mValue != value)
                    {
                        mValue = value;

                        mBoolValue = null;
                        mIntValue = null;
                        mLongValue = null;
                        mFloatValue = null;
                        mDoubleValue = null;
                    }
                }
            }

            /// <summary>
            /// Adds to the raw text directly, without going through the Value setter.
            /// </summary>
            public void Append(string value)
            {
                if (mValue.IsNotNull())
                    mValue += value;
                else
                    mValue = value;
            }

            #region 类型转换

            public override string ToString() { return this; } // callers' Local.Ins[key].ToString(): the value

            public static implicit operator string(Property p)
            {
                // Turns each two-character backslash-n sequence into a line break, so "a\nb" in a
                // file becomes two lines.
                return p.mValue.Replace(@"\n", "\n");
            }

            /// <summary>
            /// Parses once and caches; bool.Parse accepts "true" or "false" in any letter case and
            /// otherwise throws FormatException, leaving the cache empty.
            /// </summary>
            public static implicit operator bool(Property p)
            {
                if (p.mBoolValue.IsNull())
                    p.mBoolValue = bool.Parse(p.mValue);

                return p.mBoolValue.Value;
            }
            /// <summary>
            /// int and long parse with the current culture, while float and double below use the
            /// invariant culture, so "1.5" reads the same everywhere.
            /// </summary>
            public static implicit operator int(Property p)
            {
                if (p.mIntValue.IsNull())
                    p.mIntValue = int.Parse(p.mValue);

                return p.mIntValue.Value;
            }
            public static implicit operator long(Property p)
            {
                if (p.mLongValue.IsNull())
                    p.mLongValue = long.Parse(p.mValue);

                return p.mLongValue.Value;
            }

            public static implicit operator float(Property p)
            {
                if (p.mFloatValue.IsNull())
                    p.mFloatValue = float.Parse(p.mValue, CultureInfo.InvariantCulture);

                return p.mFloatValue.Value;
            }

            public static implicit operator double(Property p)
            {
                if (p.mDoubleValue.IsNull())
                    p.mDoubleValue = double.Parse(p.mValue, CultureInfo.InvariantCulture);

                return p.mDoubleValue.Value;
            }

            public static implicit operator Property(string v)
            {
                return new Property() { Value = v };
            }
            /// <summary>
            /// Builds a new Property from v.ToString(), so true becomes "True", which bool.Parse
            /// reads back.
            /// </summary>
            public static implicit operator Property(bool v)
            {
                return new Property() { Value = v.ToString() };
            }
            public static implicit operator Property(int v)
            {
                return new Property() { Value = v.ToString() };
            }
            public static implicit operator Property(long v)
            {
                return new Property() { Value = v.ToString() };
            }
            public static implicit operator Property(float v)
            {
                return new Property() { Value = v.ToString() };
            }
            public static implicit operator Property(double v)
            {
                return new Property() { Value = v.ToString() };
            }

            #endregion 类型转换

            /// <summary>
            /// Goes through the string conversion first, so escaped "\n" pairs are already line
            /// breaks when Convert.ChangeType runs.
            /// </summary>
            public T To<T>() { return (T)System.Convert.ChangeType((string)this, typeof(T)); }

            public string To_String() { return this; }

            public string Formatx(params object[] args) { return ((string)this).Formatx(args); }

            public override int GetHashCode()
            {
                return mValue.GetHashCode();
            }

            /// <summary>
            /// Equality and the hash both use the raw text, so Property objects with the same text
            /// act as the same dictionary key.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (object.ReferenceEquals(this, obj))
                    return true;

                if (obj is Property)
                {
                    Property _p = (Property)obj;
                    return _p.mValue.Equals(this.mValue);
                }

                return false;
            }
        }
    }
}
