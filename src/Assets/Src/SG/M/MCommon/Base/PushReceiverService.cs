/*
 * Base for services that handle server pushes keyed by the body's runtime type. Service.Start
 * creates the handler map, runs DoStart as a job (where subclasses call AddOnPush), and only then
 * subscribes OnPush. Stop unsubscribes, runs DoStop and then clears the handlers.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.Base
{
    public abstract class PushReceiverService : Service
    {
        private static readonly object[] PARAMS = new object[] { null };

        [Inject]
        private SystemEventGroup mSEG;

        private IDictionary<Type, Delegate> mPushHandlers;

        protected void AddOnPush<T>(Action<T> onPush)
        {
            // Adding a handler for a type already present replaces the old one; mPushHandlers
            // exists only once Service.Start has run.
            mPushHandlers[typeof(T)] = onPush;
        }

        private void OnPush(ServerPushService source, Response response)
        {
            Object body = response.Body;
            if (null == body)
            {
                return;
            }
            // Lookup uses the exact runtime type, so a handler for a base type is not called for a
            // derived body.
            Type type = body.GetType();
            Delegate handler = mPushHandlers.Get(type);
            if (null != handler)
            {
                PARAMS[0] = body;
                handler.DynamicInvoke(PARAMS);
            }
        }

        IEnumerator<Yieldable> Service.Start()
        {
            mPushHandlers = new Dictionary<Type, Delegate>();
            yield return DoStart().RunAsJob();
            // OnPush is subscribed only after DoStart completes, so pushes that arrive during
            // setup are not dispatched.
            mSEG.onPush.AddHandler(OnPush);
        }

        protected abstract IEnumerator<Yieldable> DoStart();

        void Service.Stop()
        {
            mSEG.onPush.RemoveHandler(OnPush);
            DoStop();
            mPushHandlers.Clear();
        }

        protected abstract void DoStop();
    }
}
