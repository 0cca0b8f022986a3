/*
 * Base for services that need ServerService. It gives subclasses the injected instance as SS and
 * provides empty Start and Stop.
 */
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.System
{
    public abstract class RemoteService : Service
    {
        protected ServerService SS { get { return mServerService; } }

        IEnumerator<Yieldable> Service.Start()
        {
            yield break;
        }

        void Service.Stop()
        {
        }

        [Inject(Lazy=false)]
        private ServerService mServerService;
    }
}
