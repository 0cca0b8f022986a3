/*
 * Creates a new presenter and lets the given injector fill its injected members, so each Provide
 * call yields a separate instance.
 */
using System;
using FF.IOC;
using FF.IOC.Binding;

namespace Assets.Src.Core.Framework.Binding
{
    class PresenterProvider<TPresenter> : Provider, IDisposable where TPresenter : Presenter, new()
    {
        public PresenterProvider() { }

        public object Provide(Injector injector)
        {
            var p = new TPresenter();
            p = injector.InjectMember(p);
            return p;
        }

        public void Dispose(){}
    }
}
