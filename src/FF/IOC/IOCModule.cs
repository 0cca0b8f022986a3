/*
 * Gathers binding builders so that a group of bindings can be defined once and handed to an
 * injector's AddModule. Builders are kept by reference, so chained calls made on the result of
 * Bind still count. Each CreateBindings call builds new Binding objects from the builders' current
 * state.
 */
using System;
using System.Collections.Generic;
using FF.IOC.Binding;

namespace FF.IOC
{
    /// <summary>
    /// 一组绑定，用 Bind 构造后加入注入器
    /// </summary>
    public sealed class IOCModule : IDisposable
    {
        /// <summary>
        /// Set to null by Dispose, which is why CreateBindings checks it.
        /// </summary>
        private List<BindingBuilder> mBuilders = new List<BindingBuilder>();

        private IOCModule()
        {
        }

        public static IOCModule Create()
        {
            return new IOCModule();
        }

        public BindingBuilder Bind<T>()
        {
            return Bind(typeof(T));
        }

        public BindingBuilder Bind(Type keyType)
        {
            BindingBuilder builder = new BindingBuilder(keyType);
            mBuilders.Add(builder);
            return builder;
        }

        /// <summary>
        /// 生成模块中的所有绑定
        /// </summary>
        public List<FF.IOC.Binding.Binding> CreateBindings()
        {
            List<FF.IOC.Binding.Binding> result = new List<FF.IOC.Binding.Binding>();
            // After Dispose this returns an empty list instead of failing.
            if (mBuilders != null)
            {
                foreach (BindingBuilder b in mBuilders)
                {
                    result.Add(b.CreateBinding());
                }
            }
            return result;
        }

        public void Dispose()
        {
            if (mBuilders != null)
            {
                mBuilders.Clear();
                mBuilders = null;
            }
        }
    }
}
