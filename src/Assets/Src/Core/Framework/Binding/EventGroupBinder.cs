/*
 * Records an event group type and, when applied, registers that type bound to itself as a local
 * singleton in a new IOC module added to the module's local injector. Bind must be called before
 * Apply, otherwise Apply throws.
 */
using System;
using FF.IOC;
using FF.IOC.Binding;
using UnityEngine;

namespace Assets.Src.Core.Framework.Binding
{
    class EventGroupBinder : IDisposable
    {
        Type eventGroupType;
        int progress = 0;

        public EventGroupBinder() { }

        public void Bind<TEventGroup>() where TEventGroup : EventGroup, new()
        {
            eventGroupType = typeof(TEventGroup);
            progress = 1;
        }

        public void Apply(Injector moduleLocalInjector)
        {
            // progress stays 0 until Bind has been called.
            if (progress < 1)
            {
                throw new ArgumentException("绑定事件组参数不足！");
            }


            var module = IOCModule.Create();
            module.Bind(eventGroupType).To(eventGroupType).AsSingleton().In(BindingScope.LOCAL);
            ((BindingWarehouse)moduleLocalInjector).AddModule(module, true);
        }

        public void Dispose()
        {
            eventGroupType = null;
        }
    }
}
