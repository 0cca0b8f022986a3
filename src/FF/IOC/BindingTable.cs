/*
 * Holds the bindings of one scope by key, the instances cached for them, and the objects that
 * injectors built for them. Injector adds bindings with Add, finds them with Get, and stores
 * resolved instances through SetInstance. Owner tells Injector.Resolve which injector builds
 * objects for bindings found here. Dispose calls the destroy methods of the built objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FF.IOC.Binding;

namespace FF.IOC
{
    using BindingT = FF.IOC.Binding.Binding;

    /// <summary>
    /// 绑定表：键 -> 绑定，以及由这些绑定创建并保存的对象
    /// </summary>
    internal sealed class BindingTable : IDisposable
    {
        private readonly Dictionary<Key, BindingT> mBindings = new Dictionary<Key, BindingT>();
        /// <summary>
        /// Keyed by the binding object rather than its key, so once a binding is replaced its
        /// cached instance can no longer be reached through the new one.
        /// </summary>
        private readonly Dictionary<BindingT, object> mInstances = new Dictionary<BindingT, object>();
        /// <summary>
        /// Holds only objects that an injector constructed, in creation order, so Dispose can visit
        /// them newest first.
        /// </summary>
        private readonly List<object> mCreated = new List<object>();

        /// <summary>
        /// 用来创建对象的注入器（上下文和全局的表为 null：由请求的注入器创建）
        /// </summary>
        public Injector Owner { get; set; }

        public void Add(BindingT binding, bool overwrite)
        {
            BindingT old;
            if (mBindings.TryGetValue(binding.Key, out old))
            {
                if (!overwrite)
                {
                    this.Warn("重复的绑定被忽略: {0}", binding);
                    return;
                }
                // Dropping the old instance makes the next resolve build a new one. The old object
                // stays in mCreated and still gets its destroy methods on Dispose.
                mInstances.Remove(old);
            }
            mBindings[binding.Key] = binding;
        }

        public BindingT Get(Key key)
        {
            BindingT b;
            mBindings.TryGetValue(key, out b);
            return b;
        }

        public bool TryGetInstance(BindingT binding, out object instance)
        {
            return mInstances.TryGetValue(binding, out instance);
        }

        /// <param name="created">是否由注入器创建（销毁时调用其 [DestroyMethod]）</param>
        public void SetInstance(BindingT binding, object instance, bool created)
        {
            mInstances[binding] = instance;
            if (created && instance != null)
            {
                mCreated.Add(instance);
            }
        }

        public void Dispose()
        {
            // All state is copied and cleared before any destroy method runs, so code in those
            // methods sees an empty table.
            List<object> created = new List<object>(mCreated);
            mCreated.Clear();
            mInstances.Clear();
            mBindings.Clear();
            // Reverse order destroys objects created later, which may hold earlier ones, before
            // those earlier objects.
            for (int i = created.Count - 1; i >= 0; i--)
            {
                object obj = created[i];
                foreach (MethodInfo m in TypeInfoCache.Get(obj.GetType()).DestroyMethods)
                {
                    // An exception from one destroy method is logged, and the remaining methods
                    // and objects are still processed.
                    try
                    {
                        Injector.Call(m, obj);
                    }
                    catch (Exception ex)
                    {
                        this.Error("销毁 {0} 出错: {1}", obj.GetType().Name, ex);
                    }
                }
            }
        }
    }
}
