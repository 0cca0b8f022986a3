/*
 * Collects a view's code, view and presenter types, view type and optional view data type, then
 * registers, under the view code, a provider of a child injector that holds these bindings. Bind,
 * To and ViewTypeTo must all be called before Apply, while ViewDataWith is optional.
 */
using System;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Binding;

namespace Assets.Src.Core.Framework.Binding
{
    class ViewBinder : ViewBindingBuilder, ViewDataBindingBuilder, ViewTypeBindingBuilder, IDisposable
    {
        string mViewCode;
        ViewType mViewType = ViewType.UI_CONTENT;

        Type mViewDataType;

        Provider mViewProvider;
        Type mPresenterType;
        Provider mPresenterProvider;

        int progress = 0;

        public ViewBinder() { }

        public void Apply(Injector injector)
        {
            // Progress reaches 3 only after ViewTypeTo. Progress 4 adds the view data type.
            if (progress < 3)
            {
                throw new ArgumentException("绑定视图参数不足！ -> " + mViewCode);
            }

            var mViewModule = IOCModule.Create();

            // These are the VIEW_CODE string and ViewType that BasicView injects.
            mViewModule.Bind<string>().NameTo("VIEW_CODE").ToObject(mViewCode).In(BindingScope.UNIQUE);
            mViewModule.Bind<ViewType>().ToObject(mViewType).In(BindingScope.UNIQUE);

            mViewModule.Bind(mPresenterType).To(mPresenterProvider).In(BindingScope.UNIQUE);
            mViewModule.Bind<View>().To(mViewProvider).In(BindingScope.UNIQUE);

            // View data is bound as a singleton in the child injector only when ViewDataWith was
            // called.
            if (mViewDataType.IsNotNull())
            {
                mViewModule.Bind(mViewDataType).To(mViewDataType).AsSingleton().In(BindingScope.UNIQUE);   
            }

            //视图不需要外部的绑定信息
            var viewInjectorProvider = new ViewInjectorProvider(mViewModule);
            var binder = new Binder();
            // The parent injector gets only this named Injector binding. Resolving it runs
            // ViewInjectorProvider, which builds a child injector from the view module.
            binder.BindType<Injector>().NameTo(mViewCode).To(viewInjectorProvider).In(BindingScope.MULTI);
            ((BindingWarehouse)injector).AddBinding(binder.CreateBinding());
            binder.Dispose();
        }

        public ViewBindingBuilder Bind(string viewCode)
        {
            mViewCode = viewCode;
            progress = 1;
            return this;
        }

        ViewTypeBindingBuilder
            ViewBindingBuilder.To<TView, TPresenter>()
        {
            // The view and presenter are created by providers, so every child injector that
            // resolves them builds new instances and injects their members.
            mViewProvider = new ViewProvider<TView, TPresenter>();
            mPresenterProvider = new PresenterProvider<TPresenter>();
            mPresenterType = typeof(TPresenter);
            progress = 2;
            return this;
        }


        ViewDataBindingBuilder
            ViewTypeBindingBuilder.ViewTypeTo(ViewType type)
        {
            mViewType = type;
            progress = 3;
            return this;
        }

        ViewDataBindingBuilder ViewDataBindingBuilder.ViewDataWith<TViewData>()
        {
            mViewDataType = typeof(TViewData);
            progress = 4;
            return this;
        }

        public void Dispose()
        {
            mViewCode = null;
            mPresenterType = null;
            mViewProvider = null;
            mPresenterProvider = null;
            mViewDataType = null;
        }
    }
}
