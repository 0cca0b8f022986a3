/*
 * Marks types and members for the ProtoEx codec. The contract id goes into each OBJECT header and
 * ContractRegistry maps it back to the type, while each field tag comes before its value inside
 * the object. Tags must be positive because the encoder ends each field list with tag 0.
 */
using System;

namespace FF.ProtoEx
{
    /// <summary>
    /// 标记可以由 ProtoEx 编解码的类型；id 在所有协议类型中唯一，用于在 object 字段中还原具体类型
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public sealed class ProtoExContractAttribute : Attribute
    {
        private readonly int mId;

        /// <summary>
        /// Id 0 counts as no id: ReadObject then uses the declared type, and a type with id 0 and
        /// no fields cannot be encoded.
        /// </summary>
        public ProtoExContractAttribute(int id)
        {
            mId = id;
        }

        public int Id
        {
            get { return mId; }
        }
    }

    /// <summary>
    /// 标记参与编解码的字段或属性；tag 在类型（含基类）中唯一
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ProtoExFieldAttribute : Attribute
    {
        private readonly int mTag;

        public ProtoExFieldAttribute(int tag)
        {
            // A tag of 0 would be read as the end of the field list, and negative tags would not
            // pass the reader's checked conversion.
            if (tag <= 0)
            {
                throw new ArgumentException("tag 必须大于 0");
            }
            mTag = tag;
        }

        public int Tag
        {
            get { return mTag; }
        }

        /// <summary>
        /// 集合元素带上各自的类型（本格式总是带类型，此项仅作说明）
        /// </summary>
        public bool ExplicitTypeElement { get; set; }

        /// <summary>
        /// 集合逐个元素写出（本格式总是如此，此项仅作说明）
        /// </summary>
        public bool Unpacked { get; set; }
    }
}
