/*
 * Collects the parts of one binding through chained calls and turns them into a Binding on
 * request. Each setter stores one value and returns the same builder, so a later To, To(Provider)
 * or ToObject replaces the target chosen earlier, while the values stored by the others stay in
 * their fields. CreateBinding reads the fields as they are at that moment and can be called any
 * number of times. Binder keeps only the builder from its latest BindType, and BindingWarehouse is
 * the interface Injector implements to receive finished bindings.
 */
using System;

namespace FF.IOC.Binding
{
    /// <summary>
    /// 绑定的流式构造：Bind(键类型).NameTo(名字).To(实现 / Provider) 或 ToObject(对象).AsSingleton().In(范围)
    /// </summary>
    public sealed class BindingBuilder
    {
        /// <summary>
        /// Every Binding built here gets this type as its key type, together with mName.
        /// </summary>
        private readonly Type mKeyType;
        private string mName;
        private BindingTarget mTarget;
        private object mObject;
        private Type mImplType;
        private Provider mProvider;
        private bool mSingleton;
        private BindingScope mScope;

        public BindingBuilder(Type keyType)
        {
            if (keyType == null)
            {
                throw new ArgumentNullException("keyType");
            }
            mKeyType = keyType;
        }

        public BindingBuilder NameTo(string name)
        {
            mName = name;
            return this;
        }

        public BindingBuilder To<T>()
        {
            return To(typeof(T));
        }

        public BindingBuilder To(Type implType)
        {
            if (implType == null)
            {
                throw new ArgumentNullException("implType");
            }
            // The implementation must be assignable to the key, so binding an interface key to a
            // class that does not implement it throws at this call rather than at resolve time.
            if (!mKeyType.IsAssignableFrom(implType))
            {
                throw new ArgumentException(implType + " 不能赋值给 " + mKeyType);
            }
            mTarget = BindingTarget.TYPE;
            mImplType = implType;
            return this;
        }

        public BindingBuilder To(Provider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("provider");
            }
            mTarget = BindingTarget.PROVIDER;
            mProvider = provider;
            return this;
        }

        public BindingBuilder ToObject(object obj)
        {
            // Only the target kind and the object are recorded, and a null object is stored as
            // given.
            mTarget = BindingTarget.OBJECT;
            mObject = obj;
            return this;
        }

        public BindingBuilder AsSingleton()
        {
            mSingleton = true;
            return this;
        }

        public BindingBuilder In(BindingScope scope)
        {
            mScope = scope;
            return this;
        }

        /// <summary>
        /// 生成绑定；没有指定目标时绑定到键类型本身
        /// </summary>
        public Binding CreateBinding()
        {
            // Locals keep CreateBinding from changing the builder. With no target chosen,
            // Bind(typeof(Foo)) alone yields a TYPE binding whose implementation is Foo itself.
            BindingTarget target = mTarget;
            Type implType = mImplType;
            if (target == BindingTarget.NONE)
            {
                target = BindingTarget.TYPE;
                implType = mKeyType;
            }
            // A null mName gives an unnamed key. mScope keeps the enum's default value when In was
            // never called.
            return new Binding(new Key(mKeyType, mName), target, mObject, implType, mProvider, mSingleton, mScope);
        }
    }

    /// <summary>
    /// 构造单条绑定
    /// </summary>
    public sealed class Binder : IDisposable
    {
        private BindingBuilder mBuilder;

        public BindingBuilder BindType(Type keyType)
        {
            // Each call replaces the previous builder, so CreateBinding reflects only the last
            // BindType.
            mBuilder = new BindingBuilder(keyType);
            return mBuilder;
        }

        public BindingBuilder BindType<T>()
        {
            return BindType(typeof(T));
        }

        public Binding CreateBinding()
        {
            if (mBuilder == null)
            {
                throw new InvalidOperationException("还没有调用 BindType");
            }
            return mBuilder.CreateBinding();
        }

        public void Dispose()
        {
            // After Dispose, CreateBinding throws until BindType is called again.
            mBuilder = null;
        }
    }

    /// <summary>
    /// 可以加入绑定的地方（注入器）
    /// </summary>
    public interface BindingWarehouse
    {
        /// <summary>
        /// 加入绑定；已有相同键的绑定时 overwrite 为 true 则替换，否则保留原有的
        /// </summary>
        void AddBinding(Binding binding, bool overwrite = false);

        /// <summary>
        /// 加入模块中的所有绑定
        /// </summary>
        void AddModule(IOCModule module, bool overwrite = false);
    }
}
