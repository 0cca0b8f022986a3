/*
 * Opens and claims the novice pack. At start it hooks game entry so the pop-up can open
 * automatically. GainNovicePacks wraps the remote claim in a job that reports success to an
 * optional callback after the result arrives.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGuide;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Base;

namespace Assets.Src.SG.M.MNovicePacks
{
    class NovicePacksService : PushReceiverService
    {
        [Inject]
        private LeaderRemoteService mLeaderRS;

        [Inject]
        private SystemEventGroup mSEG;

        [Inject]
        private ResourcesService mRS;

        [Inject]
        private SGViewFacade mSGViewFacade;

        protected override IEnumerator<Yieldable> DoStart()
        {

            // The pop-up opens on entering the game only when every guide step is complete and the
            // NOVICE_PACKS_TIMES count is above zero. A count of zero or less keeps it closed.
            mSEG.onEnterGame.AddHandler(() =>
            {
                if (GuideService.AllCompleted)
                {
                    if (mRS.GetResourceNum(ResourcesType.NOVICE_PACKS_TIMES) > 0)
                    {
                        mSGViewFacade.OpenNovicePacks();
                    }
                }
            }, 0, true);

            yield break;
        }

        protected override void DoStop()
        {
        }

        public void GainNovicePacks(Action<bool> callback = null)
        {
            // Returns at once while the claim continues as a job, so callers must act in the
            // callback, not after this call.
            DoGainNovicePacks(callback).RunAsJob();
        }

        private IEnumerator<Yieldable> DoGainNovicePacks(Action<bool> callback = null)
        {
            var result = mLeaderRS.GainNovicePacks();

            // Yielding holds the callback until the remote result has finished, so Succeed is read
            // only once it is settled.
            yield return result;

            // A null callback is allowed; the claim still goes to the server and its result is
            // dropped.
            if (callback.IsNotNull())
            {
                callback(result.Succeed);
            }
        }
    }
}
