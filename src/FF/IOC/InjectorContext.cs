/*
 * Groups injectors that share one table of context-scope bindings, and records the first
 * parentless injector added as the root that the others fall back to. FFIOC.CreateInjector
 * registers injectors here, and Injector.Dispose removes them. Dispose tears down the injectors
 * newest first and then the context table.
 */
using System;
using System.Collections.Generic;

namespace FF.IOC
{
    /// <summary>
    /// 注入器上下文：保存 context 范围的绑定和其中的注入器；第一个创建的注入器是上下文的根
    /// </summary>
    public sealed class InjectorContext : IDisposable
    {
        private readonly BindingTable mTable = new BindingTable();
        private readonly List<Injector> mInjectors = new List<Injector>();
        private Injector mRoot;
        private bool mDisposed;

        internal InjectorContext()
        {
        }

        internal BindingTable Table
        {
            get { return mTable; }
        }

        /// <summary>
        /// 上下文的根注入器（第一个创建的、没有父注入器的注入器）
        /// </summary>
        public Injector Root
        {
            get { return mRoot; }
        }

        public bool Disposed
        {
            get { return mDisposed; }
        }

        internal void Add(Injector injector)
        {
            lock (Injector.SyncRoot)
            {
                mInjectors.Add(injector);
                // Only the first parentless injector becomes root. For example, if A and then B
                // are added without parents, A is root and B's effective parent is A.
                if (mRoot == null && injector.Parent == null)
                {
                    mRoot = injector;
                }
            }
        }

        internal void Remove(Injector injector)
        {
            lock (Injector.SyncRoot)
            {
                mInjectors.Remove(injector);
                if (mRoot == injector)
                {
                    // The root is cleared, not handed to another existing injector. A parentless
                    // injector added later becomes the new root.
                    mRoot = null;
                }
            }
        }

        /// <summary>
        /// 销毁上下文中的所有注入器（后创建的先销毁）和上下文的绑定
        /// </summary>
        public void Dispose()
        {
            List<Injector> injectors;
            lock (Injector.SyncRoot)
            {
                // A second Dispose returns at once.
                if (mDisposed)
                {
                    return;
                }
                mDisposed = true;
                // The list is copied because each Injector.Dispose calls Remove, which changes
                // mInjectors during the loop.
                injectors = new List<Injector>(mInjectors);
            }
            // A parent always exists before its child is created, so reverse order disposes
            // children before their parents.
            for (int i = injectors.Count - 1; i >= 0; i--)
            {
                injectors[i].Dispose();
            }
            lock (Injector.SyncRoot)
            {
                mTable.Dispose();
                mInjectors.Clear();
                mRoot = null;
            }
        }
    }
}
