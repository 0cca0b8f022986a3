using System;

namespace FF.ProtoEx
{
    /// <summary>
    /// 协议 id 与类型的映射：登记后 object 字段中的该类型对象按 id 还原
    /// </summary>
    public static class MessageMapping
    {
        /// <summary>
        /// 登记带 [ProtoExContract] 的类型（没有时只记警告）；creator 不为空时用它创建解码出的实例
        /// </summary>
        public static void RegistType(Type type, Func<object> creator)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            if (!Attribute.IsDefined(type, typeof(ProtoExContractAttribute), false))
            {
                type.Warn("{0} 没有 [ProtoExContract]，不登记", type.FullName);
                return;
            }
            ContractRegistry.Register(type);
            ContractInfo.Get(type).Creator = creator;
        }

        /// <summary>
        /// 按协议 id 查找类型，没有时为 null
        /// </summary>
        public static Type GetType(int id)
        {
            return ContractRegistry.Find(id);
        }
    }
}
