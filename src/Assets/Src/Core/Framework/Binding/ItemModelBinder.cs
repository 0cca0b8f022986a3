/*
 * Records a model name and a model type through a fluent builder, then produces a local binding
 * that resolves ItemModel under that name to that type. Both Bind and To must be called before
 * CreateBinding, otherwise it throws.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using FF.IOC;
using FF.IOC.Binding;
using UnityEngine;

namespace Assets.Src.Core.Framework.Binding
{
    class ItemModelBinder : IDisposable, ItemModelBindingBuilder
    {
        string mModelName;
        Type mModelType;

        int mProgress;

        public ItemModelBinder() { }

        public FF.IOC.Binding.Binding CreateBinding()
        {
            //检查参数
            if (mProgress < 2)
            {
                throw new ArgumentException("绑定服务参数不足！");
            }

            var binder = new Binder();
            // The binding is keyed by ItemModel plus the name, so several model types can coexist
            // under different names. No singleton is requested here.
            binder.BindType(typeof(ItemModel)).NameTo(mModelName).To(this.mModelType).In(BindingScope.LOCAL);
            var binding = binder.CreateBinding();
            binder.Dispose();
            return binding;
        }

        public ItemModelBindingBuilder Bind(string modelName)
        {
            mModelName = modelName;
            mProgress = 1;
            return this;
        }

        void ItemModelBindingBuilder.To<TModel>()
        {
            this.mModelType = typeof(TModel);
            mProgress = 2;
        }

        public void Dispose()
        {
            mModelType = null;
        }
    }
}
