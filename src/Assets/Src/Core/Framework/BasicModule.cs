/*
 * Defines the base class for a module that declares its views, services, item models and event
 * groups and registers them in one local injector. A subclass fills the helper objects in its
 * DoConfig methods, and each public Config method turns the collected binders into bindings or
 * modules on that injector. ConfigService records the key of each service binding. InitServices
 * must run after it to resolve those keys into services, and StartServices must run after
 * InitServices. StartServices starts services one at a time and remembers which ones finished
 * starting, and StopServices stops only those.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Binding;
using FF.Common;
using FF.IOC;
using FF.IOC.Binding;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.Core.Framework
{
    abstract class BasicModule
    {
        /// <summary>
        /// The module's local injector. Every Config method registers into it through a cast to
        /// BindingWarehouse, and InitServices resolves services from it.
        /// </summary>
        [Inject(false)]
        FF.IOC.Injector mInjector;

        List<Service> mServices;
        List<Service> mStartedServices;

        protected Injector LocalInject { get { return mInjector; } }

        public IList<Service> Services { get { return mServices; } }

        /// <summary>
        /// Subclasses declare their bindings by calling the helper passed to each DoConfig method.
        /// The base class applies the collected binders afterwards.
        /// </summary>
        protected abstract void DoPreConfig();
        protected abstract void DoConfigView(ViewBindHelper helper);
        protected abstract void DoConfigService(ServiceBindHelper helper);
        protected abstract void DoConfigItemModel(ItemModelBindHelper helper);
        protected abstract void DoConfigEvent(EventGroupBindHelper helper);

        public void PreConfig() { DoPreConfig(); }

        public void ConfigView()
        {
            // The helper lives only for this call. Its Dispose disposes every binder and drops its
            // list, so binders must be applied before it is disposed.
            var helper = new ViewBindHelper();
            DoConfigView(helper);
            foreach (ViewBinder mBinder in helper.Binders)
            {
                mBinder.Apply(LocalInject);
            }
            helper.Dispose();
        }

        /// <summary>
        /// Keys are added in the order the subclass declares its services. That order is the order
        /// in which services are resolved, started and stopped.
        /// </summary>
        private List<Key> mServiceKeys = new List<Key>();
        public void ConfigService()
        {
            var helper = new ServiceBindHelper();
            DoConfigService(helper);
            foreach (var mBinder in helper.Binders)
            {
                var binding = mBinder.CreateBinding();
                ((BindingWarehouse)LocalInject).AddBinding(binding);
                mServiceKeys.Add(binding.Key);
            }
            helper.Dispose();
        }

        public void ConfigItemModel()
        {
            var helper = new ItemModelBindHelper();
            DoConfigItemModel(helper);
            foreach (var mBinder in helper.Binders)
            {
                // Item model bindings are registered but not recorded, because nothing here
                // resolves or starts them.
                FF.IOC.Binding.Binding binding = mBinder.CreateBinding();
                ((BindingWarehouse)LocalInject).AddBinding(binding);
            }
            helper.Dispose();
        }

        public void ConfigEvent()
        {
            var helper = new EventGroupBindHelper();
            DoConfigEvent(helper);
            foreach (EventGroupBinder mBinder in helper.Binders)
            {
                mBinder.Apply(LocalInject);
            }
            helper.Dispose();
        }

        public void InitServices()
        {
            // The list is built only once. Later calls keep the existing service instances even if
            // more keys were added.
            if (mServices.IsNull())
            {
                mServices = new List<Service>();
                foreach (var mServiceKey in mServiceKeys)
                {
                    // Each key was bound as a singleton by ServiceBinder, so this resolves the
                    // instance that other injections of the same key receive.
                    var binding = (Service)LocalInject.GetObject(mServiceKey);
                    mServices.Add(binding);
                }
            }
        }

        public IEnumerator<Yieldable> StartServices()
        {
            // Requires InitServices to have run, otherwise mServices is null. The started list is
            // recreated on every call.
            mStartedServices = new List<Service>();

            foreach (var service in mServices)
            {
                // Waits for each service's start job to finish before starting the next one, so
                // services start strictly in declaration order.
                yield return StartService(service).RunAsJob();
                // A service is added only after its start completes. If a start never finishes,
                // StopServices leaves that service and the ones after it alone.
                mStartedServices.Add(service);
            }
        }

        IEnumerator<Yieldable> StartService(Service service)
        {
            this.Info("启动服务 ---->>>> {0} ...", service.GetType().Name);
            // Measures how long the service's Start job takes, and the elapsed milliseconds are
            // logged once it finishes.
            var w = CommonUtils.StartWatch();
            yield return Jobs.NewJob(service.Start());
            w.Stop();
            this.Warn("{0} 服务已启动，耗时 {1} 毫秒", service.GetType().Name, w.ElapsedMilliseconds);
        }

        public void StopServices()
        {
            if (mStartedServices.IsBlank())
            {
                return;
            }
            // Services are stopped in the same order they were started.
            foreach (var service in mStartedServices)
            {
                this.Info("停止服务 ---->>>> {0} ...", service.GetType().Name);
                try
                {
                    // An exception from one service's Stop is caught and ignored, so the remaining
                    // services are still stopped and logged.
                    service.Stop();
                }
                catch (Exception)
                {
                }
                this.Info("{0} 服务已停止", service.GetType().Name);
            }
            // Dropping the list means a later StartServices has to rebuild it before these
            // services are tracked again.
            mStartedServices = null;
        }

        protected class ViewBindHelper : IDisposable
        {
            List<ViewBinder> mBinders = new List<ViewBinder>();

            public List<ViewBinder> Binders { get { return mBinders; } }

            /// <summary>
            /// Each call creates and records a new binder and returns it as a fluent builder. The
            /// binder is applied later in ConfigView.
            /// </summary>
            public ViewBindingBuilder BindViewCode(string viewCode)
            {
                var binder = new ViewBinder();
                mBinders.Add(binder);
                return binder.Bind(viewCode);
            }

            /// <summary>
            /// Disposes every recorded binder and sets the list to null, so the helper cannot be
            /// used after this.
            /// </summary>
            public void Dispose()
            {
                foreach (var mBinder in mBinders)
                {
                    mBinder.Dispose();
                }
                mBinders.Clear();
                mBinders = null;
            }
        }

        protected class EventGroupBindHelper : IDisposable
        {
            List<EventGroupBinder> mBinders = new List<EventGroupBinder>();

            public List<EventGroupBinder> Binders { get { return mBinders; } }

            public void Bind<TEventGroup>() where TEventGroup : EventGroup, new()
            {
                var binder = new EventGroupBinder();
                mBinders.Add(binder);
                binder.Bind<TEventGroup>();
            }

            public void Dispose()
            {
                foreach (var mBinder in mBinders)
                {
                    mBinder.Dispose();
                }
                mBinders.Clear();
                mBinders = null;
            }
        }

        protected class ServiceBindHelper : IDisposable
        {
            List<ServiceBinder> mBinders = new List<ServiceBinder>();

            public List<ServiceBinder> Binders { get { return mBinders; } }

            /// <summary>
            /// Each Bind call adds a separate binder, so declaring the same key twice yields two
            /// bindings.
            /// </summary>
            public ServiceBindingBuilder Bind<T>()
            {
                var binder = new ServiceBinder();
                mBinders.Add(binder);
                return binder.Bind<T>();
            }

            public ServiceBindingBuilder Bind(Type keyType)
            {
                var binder = new ServiceBinder();
                mBinders.Add(binder);
                return binder.Bind(keyType);
            }
            public void Dispose()
            {
                foreach (var mBinder in mBinders)
                {
                    mBinder.Dispose();
                }
                mBinders.Clear();
                mBinders = null;
            }
        }

        protected class ItemModelBindHelper : IDisposable
        {
            List<ItemModelBinder> mBinders = new List<ItemModelBinder>();

            public List<ItemModelBinder> Binders { get { return mBinders; } }

            public ItemModelBindingBuilder Bind(string modelName)
            {
                var binder = new ItemModelBinder();
                mBinders.Add(binder);
                return binder.Bind(modelName);
            }

            public void Dispose()
            {
                foreach (var mBinder in mBinders)
                {
                    mBinder.Dispose();
                }
                mBinders.Clear();
                mBinders = null;
            }
        }
    }

}
