/*
 * Base for services that handle server pushes keyed by DTO ID. ListenPush records one handler per
 * ID and subscribes OnPush to the system push event on the first registration only. OnPush casts
 * each non-null push body to DTO and calls the handler registered for its DTOID. Stop unsubscribes
 * and drops all handlers, so after a restart the subclass must register again. The explicit
 * Service members wrap the subclass's Start and Stop.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon.Base
{
    public abstract class BasicService : Service
    {
        /// <summary>
        /// One shared argument array is reused for every DynamicInvoke call.
        /// </summary>
        private static readonly object[] PARAMS = new object[] { null };

        [Inject]
        private SystemEventGroup mSEG;

        private IDictionary<int, Delegate> mPushHandlers;

        private bool mHasHandler = false;

        protected void ListenPush<T>(int dtoID, Action<T> onPush)
             where T : DTO
        {
            if (null == mPushHandlers)
            {
                mPushHandlers = new Dictionary<int, Delegate>();
            }
            // Registering the same dtoID twice replaces the earlier handler.
            mPushHandlers[dtoID] = onPush;
            if (!mHasHandler)
            {
                mHasHandler = true;
                mSEG.onPush.AddHandler(OnPush);
            }
        }

        IEnumerator<Yieldable> Service.Start()
        {
            // The subclass's Start runs as a job, and service start waits for it to finish.
            yield return Start().RunAsJob();
        }

        protected abstract IEnumerator<Yieldable> Start();

        void Service.Stop()
        {
            // Unsubscribing and clearing only happen if a handler was registered; the subclass's
            // Stop runs in both cases.
            if (mHasHandler)
            {
                mSEG.onPush.RemoveHandler(OnPush);
                mPushHandlers.Clear();
                mPushHandlers = null;
                mHasHandler = false;
            }
            Stop();
        }

        protected abstract void Stop();

        private void OnPush(ServerPushService source, Response response)
        {
            Object body = response.Body;
            if (null == body)
            {
                return;
            }
            // Every non-null push body must be a DTO, or this cast throws.
            DTO dto = (DTO)body;
            Delegate handler;
            if (mPushHandlers.TryGetValue(dto.DTOID, out handler))
            {
                PARAMS[0] = dto;
                handler.DynamicInvoke(PARAMS);
            }
        }
    }
}
