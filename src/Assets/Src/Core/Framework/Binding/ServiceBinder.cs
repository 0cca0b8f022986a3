/*
 * Collects a service key type and an optional implementation type, then creates a local singleton
 * binding for them. If To was never called, a class key binds to itself, while an interface or
 * other non-class key throws.
 */
using System;
using FF.IOC;
using FF.IOC.Binding;
using UnityEngine;

namespace Assets.Src.Core.Framework.Binding
{
    class ServiceBinder : ServiceBindingBuilder, IDisposable
    {
        Type mKeyType;
        Type mClassType;
        int mProgress;


        public ServiceBinder() { }

        public ServiceBindingBuilder Bind<T>()
        {
            mKeyType = typeof(T);
            this.mProgress = 1;
            return this;
        }

        public ServiceBindingBuilder Bind(Type keyType)
        {
            mKeyType = keyType;
            this.mProgress = 1;
            return this;
        }

        public FF.IOC.Binding.Binding CreateBinding()
        {
            //检查参数
            if (mProgress < 1)
            {
                throw new ArgumentException("绑定服务参数不足！");
            }
            // Progress 1 means no implementation was given. For example, Bind<SomeClass>() alone
            // binds SomeClass to SomeClass.
            if (mProgress == 1)
            {
                if (this.mKeyType.IsClass)
                {
                    this.mClassType = mKeyType;
                }
                else
                {
                    throw new ArgumentException("绑定服务参数不足！");
                }
            }

            var binder = new Binder();
            // AsSingleton makes every request for the key share one instance, which BasicModule
            // later starts and stops.
            binder.BindType(mKeyType).To(mClassType).AsSingleton().In(BindingScope.LOCAL);
            var binding = binder.CreateBinding();
            binder.Dispose();
            return binding;
        }

        void ServiceBindingBuilder.To<T>()
        {
            mClassType = typeof(T);
            mProgress = 2;
        }

        void ServiceBindingBuilder.To(Type serviceType)
        {
            mClassType = serviceType;
            mProgress = 2;
        }

        public void Dispose()
        {
            mKeyType = null;
            mClassType = null;
        }
    }
}
