/*
 * Keeps the table for gobal-scope bindings and the list of every context created here. It creates
 * contexts and injectors and tears all of them down in DisposeRoot. Changes to the context list
 * and the swap of the global table happen under the shared Injector.SyncRoot lock.
 */
using System.Collections.Generic;

namespace FF.IOC
{
    /// <summary>
    /// IOC 的入口：创建上下文与注入器，保存全局（gobal）范围的绑定
    /// </summary>
    public static class FFIOC
    {
        private static BindingTable sGlobalTable = new BindingTable();
        private static readonly List<InjectorContext> sContexts = new List<InjectorContext>();

        internal static BindingTable GlobalTable
        {
            get { return sGlobalTable; }
        }

        public static InjectorContext CreateContext()
        {
            InjectorContext context = new InjectorContext();
            lock (Injector.SyncRoot)
            {
                sContexts.Add(context);
            }
            return context;
        }

        /// <summary>
        /// 在上下文中创建注入器；parent 为空时以上下文的根注入器为父（第一个注入器成为根）
        /// </summary>
        public static Injector CreateInjector(InjectorContext context, Injector parent = null)
        {
            // With a null context, the injector is registered nowhere, and its lookups go only
            // through explicit parents and the global table.
            Injector injector = new Injector(context, parent);
            if (context != null)
            {
                context.Add(injector);
            }
            return injector;
        }

        /// <summary>
        /// 销毁所有上下文和全局绑定
        /// </summary>
        public static void DisposeRoot()
        {
            List<InjectorContext> contexts;
            lock (Injector.SyncRoot)
            {
                contexts = new List<InjectorContext>(sContexts);
                sContexts.Clear();
            }
            // Contexts are disposed outside the lock and newest first. Each one takes the lock
            // itself while it tears down.
            for (int i = contexts.Count - 1; i >= 0; i--)
            {
                contexts[i].Dispose();
            }
            lock (Injector.SyncRoot)
            {
                sGlobalTable.Dispose();
                // A fresh table replaces the disposed one, so gobal bindings can be added again
                // after teardown.
                sGlobalTable = new BindingTable();
            }
        }
    }
}
