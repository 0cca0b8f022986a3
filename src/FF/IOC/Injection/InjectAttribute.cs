/*
 * Declares the markers that TypeInfoCache and Injector read. Inject marks a field or property to
 * fill, and Named adds a name to the lookup key of a member or constructor parameter.
 * InjectConstructor selects the constructor that Construct calls with resolved arguments.
 * InitMethod and DestroyMethod mark parameterless methods: the first run after injection, the
 * second when the table that cached the object is disposed.
 */
using System;

namespace FF.IOC.Injection
{
    /// <summary>
    /// 标记需要注入的字段或属性。
    /// 依赖在对象创建（或 InjectMember）时按字段类型和 [Named] 名字解析；
    /// 单例在注入其成员之前登记，因此相互引用的单例也能注入。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class InjectAttribute : Attribute
    {
        public InjectAttribute()
            : this(true)
        {
        }

        /// <param name="lazy">是否允许延后解析（本实现总在注入时解析）</param>
        public InjectAttribute(bool lazy)
        {
            Lazy = lazy;
            // Members are optional by default, so a key with no binding leaves the member's
            // current value untouched instead of throwing.
            IsOpenNull = true;
        }

        public bool Lazy { get; set; }

        /// <summary>
        /// 找不到绑定时是否允许留空；为 false 时找不到会抛出异常
        /// </summary>
        public bool IsOpenNull { get; set; }

        /// <summary>
        /// 同 IsOpenNull
        /// </summary>
        public bool isOptional
        {
            get { return IsOpenNull; }
            set { IsOpenNull = value; }
        }
    }

    /// <summary>
    /// 注入时按名字查找绑定
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class NamedAttribute : Attribute
    {
        private readonly string mName;

        /// <summary>
        /// A null name gives the same key as having no Named attribute at all.
        /// </summary>
        public NamedAttribute(string name)
        {
            mName = name;
        }

        public string Name
        {
            get { return mName; }
        }
    }

    /// <summary>
    /// 标记用于创建对象的构造函数，其参数按类型注入
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
    public sealed class InjectConstructorAttribute : Attribute
    {
    }

    /// <summary>
    /// 注入完成后调用的方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class InitMethodAttribute : Attribute
    {
    }

    /// <summary>
    /// 创建该对象的注入器销毁时调用的方法
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class DestroyMethodAttribute : Attribute
    {
    }
}
