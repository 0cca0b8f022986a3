/*
 * Creates a new view of the given type and lets the given injector fill its injected members, so
 * each Provide call yields a separate view instance.
 */
using System;
using FF.IOC;
using FF.IOC.Binding;
using UnityEngine;

namespace Assets.Src.Core.Framework.Binding
{
    class ViewProvider<TView, TPresenter> : Provider, IDisposable where TView : BasicView<TPresenter>, new()
        where TPresenter : Presenter, new()
    {
        public ViewProvider() { }

        public object Provide(Injector injector)
        {
            var v = new TView();
            v = injector.InjectMember(v);
            return v;
        }

        public void Dispose() { }
    }
}
