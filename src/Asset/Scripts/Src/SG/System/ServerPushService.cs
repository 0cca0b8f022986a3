/*
 * Holds back server push responses until the game has loaded and been entered, then replays them
 * in arrival order. Pushes arriving before onLoadedGame are dropped. Pushes arriving between
 * onLoadedGame and onEnterGame, or while the cache is being replayed, are queued, and later ones
 * go straight to onPush.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using FF.Worker;
using FF.Event;
using FF.IOC.Injection;

namespace Assets.Src.SG.System
{
    class ServerPushService : Service
    {
        [Inject] private SystemEventGroup mSEG;

        private Queue<Response> mPushCache;
        private bool mStartReceive;
        private bool mStartPush;
        private bool mRepushing;

        IEnumerator<Yieldable> Service.Start()
        {
            mPushCache = new Queue<Response>();
            mSEG.onResponse.AddHandler(OnResponse);
            mSEG.onLoadedGame.AddHandler(() => mStartReceive = true, 0, true);
            mSEG.onEnterGame.AddHandler(() =>
            {
                mStartPush = true;
                RepushCache().RunAsJob();
            }, 0, true);
            yield break;
        }

        void Service.Stop()
        {
            mSEG.onResponse.RemoveHandler(OnResponse);
            mPushCache.Clear();
            mStartReceive = false;
            mStartPush = false;
        }

        private void OnResponse(ServerService ss, Response response)
        {
            if (!mStartReceive) return;
            if (!response.Push) return;
            if (mStartPush && !mRepushing) mSEG.onPush.Trigger(this, response);
            else mPushCache.Enqueue(response);
        }

        private IEnumerator<Yieldable> RepushCache()
        {
            mRepushing = true;
            // After a half-second wait the cache is drained one response per frame; pushes
            // arriving meanwhile join the end of the queue, so their order is kept.
            yield return Jobs.WaitSecond(0.5f);
            while (mPushCache.Count > 0)
            {
                yield return null;
                var response = mPushCache.Dequeue();
                mSEG.onPush.Trigger(this, response);
            }

            mRepushing = false;
        }
    }
}
