/*
 * Wraps a StringEntryDTO as an immutable entry holding a key and the same value in several typed
 * forms: int, float, double, long and text. ForDTO is the only way to create one; it copies each
 * DTO field once and exposes them through get-only properties.
 */
using System;

using Assets.Src.SG.Server.DTO;

namespace Assets.Src.Core.External
{
    /// <summary>
    /// 字符串条目
    /// </summary>
    public class StringEntry
    {
        // ^-^-^-^-^-^ 属性

        // 键
        private string mKey;

        // 数值型值
        private int mIntValue;

        private float mFloatValue;

        private double mDoubleValue;

        private long mLongValue;

        private String mStringValue;

        // ^-^-^-^-^-^ 方法

        private StringEntry()
        {
        }

        /// <summary>
        /// Copies the DTO field by field; the numeric fields are taken as they are and not
        /// converted from one another, so each typed value is whatever the DTO carried.
        /// </summary>
        public static StringEntry ForDTO(StringEntryDTO dto)
        {
            StringEntry strEntry = new StringEntry();

            strEntry.mKey = dto.key;

            strEntry.mIntValue = dto.intValue;

            strEntry.mFloatValue = dto.floatValue;

            strEntry.mDoubleValue = dto.doubleValue;

            strEntry.mLongValue = dto.longValue;

            // A null stringValue becomes string.Empty, so StringValue is never null. The key has
            // no such substitution and can be null.
            strEntry.mStringValue = dto.stringValue ?? string.Empty;

            return strEntry;
        }

        // ^-^-^-^-^-^ 属性

        /// <summary>
        /// 键
        /// </summary>
        public string Key
        {
            get { return mKey; }
        }

        /// <summary>
        /// 数值型值
        /// </summary>
        public Int32 IntValue
        {
            get { return mIntValue; }
        }

        /// <summary>
        /// 数值型值
        /// </summary>
        public float FloatValue
        {
            get { return mFloatValue; }
        }

        /// <summary>
        /// 数值型值
        /// </summary>
        public double DoubleValue
        {
            get { return mDoubleValue; }
        }

        /// <summary>
        /// 数值型值
        /// </summary>
        public Int64 LongValue
        {
            get { return mLongValue; }
        }

        /// <summary>
        /// 文本型
        /// </summary>
        public String StringValue
        {
            get { return mStringValue; }
        }
    }
}
