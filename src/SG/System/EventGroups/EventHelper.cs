/*
 * Static access point to event groups. The constructor registers the instance as Ins, and Get asks
 * the injector for a group type on first request and then caches it by type.
 */
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.System
{
    using Assets.Src.Core.Framework;

    class EventHelper
    {
        private static EventHelper ins;

        public static EventHelper Ins { get { return ins; } }

        [FF.IOC.Injection.Inject(false)]
        private FF.IOC.Injector mInjector;

        private Dictionary<Type, EventGroup> mCache = new Dictionary<Type, EventGroup>();

        /// <summary>
        /// Each new instance replaces the previous one in Ins.
        /// </summary>
        public EventHelper() { ins = this; }

        public TEG Get<TEG>()
            where TEG : EventGroup
        {
            var type = typeof(TEG);
            var egroup = mCache.Get(type);
            if (egroup.IsNull())
            {
                egroup = (EventGroup)mInjector.GetObject<TEG>(null);
                mCache[type] = egroup;
            }

            return (TEG)egroup;
        }

        [FF.IOC.Injection.DestroyMethod]
        private void Destroy()
        {
            // After Destroy the cache is null, so Get must not be called on this instance again.
            mCache.Clear();
            mCache = null;
        }
    }
}
