/*
 * Describes injection bindings as plain immutable data. A Key made of a type plus an optional name
 * identifies what is requested, and a Binding maps it to a fixed object, an implementation type or
 * a Provider, together with a scope and a singleton flag. Key implements value equality so it can
 * index lookup tables, and Binding.Cached combines the flag and the scope into one answer.
 */
using System;

namespace FF.IOC.Binding
{
    /// <summary>
    /// 绑定的作用范围。
    /// LOCAL：登记在所加入的注入器中，自身与子注入器可见；未指定单例时每次获取都新建。
    /// UNIQUE / SINGLETON：同 LOCAL，但在该注入器内只创建一次。
    /// MULTI：同 LOCAL，每次获取都新建（或调用 Provider）。
    /// context：登记在注入器上下文中，同一上下文的所有注入器可见。
    /// gobal：全局可见。
    /// </summary>
    public enum BindingScope
    {
        LOCAL,
        UNIQUE,
        MULTI,
        SINGLETON,
        context,
        gobal,
    }

    /// <summary>
    /// 对象提供者：每次需要对象时调用
    /// </summary>
    public interface Provider
    {
        /// <summary>
        /// Receives an Injector argument and returns the object to hand out.
        /// </summary>
        object Provide(Injector injector);
    }

    /// <summary>
    /// 绑定的键：类型 + 可选的名字
    /// </summary>
    public sealed class Key : IEquatable<Key>
    {
        private readonly Type mType;
        private readonly string mName;

        public Key(Type type, string name)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            mType = type;
            // Empty names are normalised to null, so Key(T, "") and Key(T, null) are equal and
            // hash alike.
            mName = string.IsNullOrEmpty(name) ? null : name;
        }

        public Key(Type type)
            : this(type, null)
        {
        }

        public static Key Of<T>(string name = null)
        {
            return new Key(typeof(T), name);
        }

        public Type Type
        {
            get { return mType; }
        }

        public string Name
        {
            get { return mName; }
        }

        public bool Equals(Key other)
        {
            return !ReferenceEquals(other, null) && other.mType == mType && other.mName == mName;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Key);
        }

        /// <summary>
        /// Consistent with Equals because both rely on the normalised name: equal keys share type
        /// and name, and hence the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return mType.GetHashCode() * 31 + (mName == null ? 0 : mName.GetHashCode());
        }

        public override string ToString()
        {
            // A named key prints as the type name, '#', then the name, e.g. String#main; an
            // unnamed one prints as just String.
            return mName == null ? mType.Name : mType.Name + "#" + mName;
        }
    }

    /// <summary>
    /// 目标的种类
    /// </summary>
    public enum BindingTarget
    {
        NONE,
        OBJECT,
        TYPE,
        PROVIDER,
    }

    /// <summary>
    /// 一条绑定：键 -> 对象 / 实现类型 / Provider，带作用范围与是否单例。
    /// 绑定本身不保存创建出的对象（由加入它的注入器保存），所以可以加入多个注入器。
    /// </summary>
    public sealed class Binding
    {
        private readonly Key mKey;
        private readonly BindingTarget mTarget;
        private readonly object mObject;
        private readonly Type mImplType;
        private readonly Provider mProvider;
        private readonly bool mSingleton;
        private readonly BindingScope mScope;

        /// <summary>
        /// Stores the arguments as given, without checking that the field matching the target kind
        /// is set.
        /// </summary>
        public Binding(Key key, BindingTarget target, object obj, Type implType, Provider provider, bool singleton, BindingScope scope)
        {
            mKey = key;
            mTarget = target;
            mObject = obj;
            mImplType = implType;
            mProvider = provider;
            mSingleton = singleton;
            mScope = scope;
        }

        public Key Key
        {
            get { return mKey; }
        }

        public BindingTarget Target
        {
            get { return mTarget; }
        }

        public object Object
        {
            get { return mObject; }
        }

        public Type ImplType
        {
            get { return mImplType; }
        }

        public Provider Provider
        {
            get { return mProvider; }
        }

        public bool Singleton
        {
            get { return mSingleton; }
        }

        public BindingScope Scope
        {
            get { return mScope; }
        }

        /// <summary>
        /// 是否在所属的注入器内只创建一次
        /// </summary>
        public bool Cached
        {
            get
            {
                // The flag alone is enough: MULTI with singleton true is cached, while LOCAL with
                // singleton false is not.
                return mSingleton || mScope == BindingScope.UNIQUE || mScope == BindingScope.SINGLETON;
            }
        }

        public override string ToString()
        {
            // For example, a singleton type binding of IFoo in LOCAL scope prints Binding[IFoo ->
            // TYPE, LOCAL, singleton].
            return "Binding[" + mKey + " -> " + mTarget + ", " + mScope + (mSingleton ? ", singleton" : "") + "]";
        }
    }
}
