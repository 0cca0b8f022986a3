/*
 * Builds a new injector on the requesting injector's context and adds the stored view module to
 * it, so each Provide call returns a separate injector holding that view's bindings. Dispose
 * disposes the module.
 */
using System;
using FF.IOC;
using FF.IOC.Binding;
using UnityEngine;

namespace Assets.Src.Core.Framework.Binding
{
    class ViewInjectorProvider : Provider, IDisposable
    {
        IOCModule mViewModule;

        public ViewInjectorProvider(IOCModule viewModule)
        {
            mViewModule = viewModule;
        }

        public object Provide(Injector injector)
        {
            Injector viewInjector = FFIOC.CreateInjector(injector.Context);
            ((BindingWarehouse)viewInjector).AddModule(mViewModule);
            return viewInjector;
        }

        public void Dispose()
        {
            mViewModule.Dispose();
            mViewModule = null;
        }
    }
}
