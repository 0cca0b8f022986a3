/*
 * Base class for per-view data objects. Each gets an ID from IDs.NewID under the "ViewData" key,
 * is registered in a shared ID-keyed cache, and owns observable values, signals, lists and
 * dictionaries that are released when it is disposed. Child data built through NewData gets the
 * parent's cache reference and is added to the cache before its Init runs. The injection
 * attributes mark Init and Dispose as lifecycle hooks for the container.
 */
using System;
using System.Collections.Generic;

using FF.IOC.Injection;
using FF.Common;
using FF.Event.Observable;

namespace Assets.Src.Core.Framework {
    internal abstract class ViewData : IDisposable
    {

        /// <summary>
        /// Registry of live view data keyed by ViewDataID; NewData hands this same reference to
        /// children, so a parent and all its children share one dictionary.
        /// </summary>
        [Inject(false), Named("VIEW_DATA_CACHE")]
        private IDictionary<int, ViewData> mCache;
        private int mViewDataID;
        private bool mDisposed;
        private List<IDisposable> mAutoDisposes = new List<IDisposable>();

        public ViewData() {
            mViewDataID = IDs.NewID("ViewData");
        }

        [InitMethod]
        protected abstract void Init();

        public int ViewDataID {
            get { return mViewDataID; }
        }

        public bool Disposed {
            get { return mDisposed; }
        }

        /// <summary>
        /// 避免构造函数参数过多, 自动为新的data对象注入依赖
        /// </summary>
        protected T NewData<T>() where T : ViewData, new() {
            // The object initializer assigns the private cache directly because an instance made
            // with new T() does not go through injection.
            var d = new T {
                mCache = mCache,
            };
            // Adding before Init means Init can already find this object in the cache; a
            // ViewDataID that is already present makes Add throw.
            mCache.Add(d.ViewDataID, d);
            d.Init();           // 要在注入依赖后才调用Init
            return d;
        }

        protected ObsVal<TValue> NewVal<TValue>(TValue defValue = default(TValue)) {
            var v = new ObsVal<TValue>(defValue);
            return AutoDispose(v);
        }

        protected ObsSignal<T> NewSignal<T>() {
            var s = new ObsSignal<T>();
            return AutoDispose(s);
        }

        protected ObsList<T> NewList<T>() {
            var l = new ObsList<T>();
            return AutoDispose(l);
        }

        protected ObsDictionary<TKey, TValue> NewDic<TKey, TValue>() {
            var d = new ObsDictionary<TKey, TValue>();
            return AutoDispose(d);
        }

        /// <summary>
        /// Must be called before Dispose, which sets the tracking list to null.
        /// </summary>
        protected T AutoDispose<T>(T obs) where T : IDisposable {
            mAutoDisposes.Add(obs);
            return obs;
        }
        #region IDisposable member functions
        [DestroyMethod]
        public virtual void Dispose() {
            // The guard makes a second Dispose a no-op instead of touching the nulled list.
            if (!mDisposed) {
                mAutoDisposes.ForEach(d => d.Dispose());
                mAutoDisposes.Clear();
                mAutoDisposes = null;

                mDisposed = true;
                mCache.Remove(ViewDataID);
                
            }
        }
        #endregion
    }
}
