/*
 * Resolves objects by a key of type plus optional name, and fills the [Inject] members of objects
 * it builds or is handed. A lookup checks this injector, then its effective parents, then the
 * context table, then the global table. The first table that holds the key also supplies the
 * cached instance and, through its Owner, the injector that builds the object. An unbound,
 * unnamed, concrete class gets a cached binding created automatically in the root injector's
 * table. Binding, resolution, injection and disposal all take the static SyncRoot lock; it is
 * re-entrant on one thread, so nested resolution during construction runs under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FF.IOC.Binding;
using FF.IOC.Injection;

namespace FF.IOC
{
    using BindingT = FF.IOC.Binding.Binding;

    /// <summary>
    /// 注入器：保存绑定，按键（类型 + 名字）解析对象，并为对象注入 [Inject] 成员。
    /// 查找顺序：自身 -> 父注入器（没有指定父注入器时为所在上下文的第一个注入器）-> 上下文 -> 全局。
    /// 没有绑定的具体类（非抽象、非字符串/基本类型）按需创建，在上下文的根注入器中只创建一次。
    /// </summary>
    public class Injector : BindingWarehouse, IDisposable
    {
        /// <summary>
        /// One lock is shared by all injectors, contexts and FFIOC, so changes to bindings and
        /// resolution never run on two threads at once.
        /// </summary>
        internal static readonly object SyncRoot = new object();

        private readonly InjectorContext mContext;
        private readonly Injector mParent;
        private readonly BindingTable mTable = new BindingTable();
        private bool mDisposed;

        internal Injector(InjectorContext context, Injector parent)
        {
            mContext = context;
            mParent = parent;
            // With Owner set to this, objects for bindings in this table are built by this
            // injector even when a descendant asked. Context and global tables keep a null Owner,
            // so the requesting injector builds.
            mTable.Owner = this;
        }

        public InjectorContext Context
        {
            get { return mContext; }
        }

        public Injector Parent
        {
            get { return mParent; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        // ---------------- 绑定 ----------------

        public void AddBinding(BindingT binding, bool overwrite = false)
        {
            lock (SyncRoot)
            {
                TableFor(binding.Scope).Add(binding, overwrite);
            }
        }

        public void AddModule(IOCModule module, bool overwrite = false)
        {
            // Each binding is added under its own lock. With overwrite false, a key already
            // present in the target table is skipped with a warning.
            foreach (BindingT binding in module.CreateBindings())
            {
                AddBinding(binding, overwrite);
            }
        }

        private BindingTable TableFor(BindingScope scope)
        {
            if (scope == BindingScope.gobal)
            {
                return FFIOC.GlobalTable;
            }
            // Without a context, a context-scoped binding falls back to this injector's own table,
            // as does any scope other than gobal and context.
            if (scope == BindingScope.context && mContext != null)
            {
                return mContext.Table;
            }
            return mTable;
        }

        /// <summary>
        /// 是否能找到键对应的绑定
        /// </summary>
        public bool HasBinding(Key key)
        {
            lock (SyncRoot)
            {
                BindingTable table;
                return FindBinding(key, out table) != null;
            }
        }

        private BindingT FindBinding(Key key, out BindingTable owner)
        {
            // Walks this table and then the parents up to the context root, so the nearest level
            // wins; for example, a child's binding for a key hides the root's binding for the same
            // key.
            for (Injector inj = this; inj != null; inj = inj.EffectiveParent)
            {
                BindingT b = inj.mTable.Get(key);
                if (b != null)
                {
                    owner = inj.mTable;
                    return b;
                }
            }
            // The context and global tables are consulted only after the whole injector chain
            // misses.
            if (mContext != null)
            {
                BindingT b = mContext.Table.Get(key);
                if (b != null)
                {
                    owner = mContext.Table;
                    return b;
                }
            }
            BindingT g = FFIOC.GlobalTable.Get(key);
            // owner is null exactly when no binding was found, and callers use it only when a
            // binding came back.
            owner = g == null ? null : FFIOC.GlobalTable;
            return g;
        }

        private Injector EffectiveParent
        {
            get
            {
                // A parentless injector that is not the context root is treated as a child of the
                // root. The root itself and injectors with no context have no effective parent.
                // After the root is removed, Root is null and these injectors stop at themselves.
                if (mParent != null)
                {
                    return mParent;
                }
                if (mContext != null && mContext.Root != this)
                {
                    return mContext.Root;
                }
                return null;
            }
        }

        private Injector Root
        {
            get
            {
                // For an injector with no parent and no context, this returns the injector itself.
                Injector inj = this;
                while (inj.EffectiveParent != null)
                {
                    inj = inj.EffectiveParent;
                }
                return inj;
            }
        }

        // ---------------- 解析 ----------------

        public T GetObject<T>()
        {
            return GetObject<T>(null);
        }

        public T GetObject<T>(string name)
        {
            object obj = GetObject(new Key(typeof(T), name));
            // A null or mismatched result yields default(T), for example null for a class type or
            // 0 for int.
            return obj is T ? (T)obj : default(T);
        }

        public object GetObject(Type type, string name = null)
        {
            return GetObject(new Key(type, name));
        }

        /// <summary>
        /// 按键解析对象；找不到时返回 null
        /// </summary>
        public object GetObject(Key key)
        {
            object result;
            // A failed lookup is only logged, and the caller receives null.
            if (!TryResolve(key, out result))
            {
                this.Warn("没有找到绑定: {0}", key);
            }
            return result;
        }

        internal bool TryResolve(Key key, out object result)
        {
            lock (SyncRoot)
            {
                BindingTable owner;
                BindingT binding = FindBinding(key, out owner);
                if (binding != null)
                {
                    result = Resolve(binding, owner);
                    return true;
                }
                // Only unnamed keys fall back to automatic creation, so a named key with no
                // binding fails even for a concrete class.
                if (key.Name == null && IsAutoCreatable(key.Type))
                {
                    // The automatic binding sits in the root's table, and that table's Owner is
                    // the root. Two child injectors asking for Foo therefore receive the same
                    // object, built by the root.
                    BindingTable rootTable = Root.mTable;
                    BindingT auto = rootTable.Get(key);
                    if (auto == null)
                    {
                        auto = new BindingT(key, BindingTarget.TYPE, null, key.Type, null, true, BindingScope.LOCAL);
                        // Get has just returned null for this key, so this add is never ignored as
                        // a duplicate.
                        rootTable.Add(auto, false);
                    }
                    result = Resolve(auto, rootTable);
                    return true;
                }
                result = null;
                return false;
            }
        }

        /// <summary>
        /// 没有绑定时可以按需创建的类型：游戏自己的具体类（不含框架与引擎的类型、委托、字符串）
        /// </summary>
        private static bool IsAutoCreatable(Type type)
        {
            // Rejects value types and interfaces (IsClass is false for them), abstract classes,
            // open generic types and delegates. Strings are caught by the System namespace test
            // below.
            if (!type.IsClass || type.IsAbstract || type.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            string ns = type.Namespace ?? string.Empty;
            if (ns == "System" || ns.StartsWith("System.") || ns == "UnityEngine" || ns.StartsWith("UnityEngine."))
            {
                return false;
            }
            // Any type deriving from UnityEngine.Object is excluded, whatever its namespace.
            return !typeof(UnityEngine.Object).IsAssignableFrom(type);
        }

        private object Resolve(BindingT binding, BindingTable owner)
        {
            switch (binding.Target)
            {
                // A bound object is returned exactly as stored, with no caching and no member
                // injection.
                case BindingTarget.OBJECT:
                    return binding.Object;
                case BindingTarget.TYPE:
                case BindingTarget.PROVIDER:
                    // The cached instance is looked up in the table where the binding was found,
                    // not in the requesting injector's table.
                    if (binding.Cached)
                    {
                        object cached;
                        if (owner.TryGetInstance(binding, out cached))
                        {
                            return cached;
                        }
                    }
                    // When Owner is null (context and global tables), the requesting injector
                    // builds the object, so that injector's bindings supply the new object's
                    // dependencies.
                    Injector creator = owner.Owner ?? this;
                    if (binding.Target == BindingTarget.PROVIDER)
                    {
                        object provided = binding.Provider.Provide(creator);
                        if (binding.Cached)
                        {
                            // Provider results are cached with created false, so they never get
                            // destroy-method calls when the table is disposed.
                            owner.SetInstance(binding, provided, false);
                        }
                        return provided;
                    }
                    object obj = creator.Construct(binding.ImplType);
                    if (binding.Cached)
                    {
                        // 先登记再注入成员，相互引用的单例才能解析
                        owner.SetInstance(binding, obj, true);
                    }
                    // Init methods run inside InjectMember after the instance is cached, so a
                    // lookup of the same key during init returns this same object.
                    creator.InjectMember(obj);
                    return obj;
                default:
                    // Any other target value, including NONE, resolves to null.
                    return null;
            }
        }

        /// <summary>
        /// 新建一个对象（不论是否绑定）并注入成员
        /// </summary>
        public T NewObject<T>()
        {
            return (T)NewObject(typeof(T));
        }

        public object NewObject(Type type)
        {
            lock (SyncRoot)
            {
                // Bypasses bindings and caches entirely: each call builds a fresh instance that no
                // table records, so no destroy methods are ever called for it.
                object obj = Construct(type);
                InjectMember(obj);
                return obj;
            }
        }

        private object Construct(Type type)
        {
            // Constructors are checked in reflection order and the first one marked is used. Its
            // parameters resolve through TryResolve, so auto-creatable classes work as parameters
            // too, and an unresolved parameter throws.
            ConstructorInfo[] ctors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (ConstructorInfo ctor in ctors)
            {
                if (ctor.IsDefined(typeof(InjectConstructorAttribute), false))
                {
                    ParameterInfo[] ps = ctor.GetParameters();
                    object[] args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                    {
                        NamedAttribute named = (NamedAttribute)Attribute.GetCustomAttribute(ps[i], typeof(NamedAttribute));
                        object arg;
                        if (!TryResolve(new Key(ps[i].ParameterType, named == null ? null : named.Name), out arg))
                        {
                            throw new InvalidOperationException("无法注入 " + type + " 构造函数的参数 " + ps[i].Name);
                        }
                        args[i] = arg;
                    }
                    return Invoke(ctor, args);
                }
            }
            // Otherwise the parameterless constructor is used, whether public or not. A struct
            // without a declared one gets its default value from Activator.
            ConstructorInfo def = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (def == null)
            {
                if (type.IsValueType)
                {
                    return Activator.CreateInstance(type);
                }
                throw new InvalidOperationException(type + " 没有无参构造函数，也没有 [InjectConstructor]");
            }
            return Invoke(def, null);
        }

        private static object Invoke(ConstructorInfo ctor, object[] args)
        {
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the constructor's own exception with its original stack trace instead
                // of the reflection wrapper. The throw after it is never reached but lets the
                // method end without a return value.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// 为已有对象注入 [Inject] 字段和属性，然后调用其 [InitMethod] 方法
        /// </summary>
        public T InjectMember<T>(T obj)
        {
            // A null object is returned unchanged, and nothing is injected.
            if (obj == null)
            {
                return obj;
            }
            lock (SyncRoot)
            {
                TypeInfoCache info = TypeInfoCache.Get(obj.GetType());
                // Points come in base-class-first order, and each resolved value overwrites the
                // member.
                foreach (InjectPoint point in info.Points)
                {
                    object value;
                    if (TryResolve(point.Key, out value))
                    {
                        point.Set(obj, value);
                    }
                    else if (!point.Attribute.IsOpenNull)
                    {
                        // A required point that cannot be resolved throws partway through: earlier
                        // points are already set and no init method has run.
                        throw new InvalidOperationException("无法注入 " + obj.GetType().Name + "." + point.Name + " : " + point.Key);
                    }
                }
                // Init methods run in the order TypeInfoCache found them, base types first, once
                // per method even when it is overridden.
                foreach (MethodInfo m in info.InitMethods)
                {
                    Call(m, obj);
                }
            }
            return obj;
        }

        internal static void Call(MethodInfo m, object obj)
        {
            try
            {
                m.Invoke(obj, null);
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps in the same way; no trailing throw is needed because the method returns
                // nothing.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// 销毁：对本注入器创建并保存的对象调用 [DestroyMethod]，清空绑定
        /// </summary>
        public void Dispose()
        {
            lock (SyncRoot)
            {
                if (mDisposed)
                {
                    return;
                }
                mDisposed = true;
                // Only objects cached in this injector's own table get their destroy methods here.
                // Context and global tables are torn down by their own Dispose.
                mTable.Dispose();
                if (mContext != null)
                {
                    // If this injector was the context root, Root becomes null, and the context's
                    // other parentless injectors lose their fallback parent.
                    mContext.Remove(this);
                }
            }
        }

        internal BindingTable Table
        {
            get { return mTable; }
        }
    }
}
