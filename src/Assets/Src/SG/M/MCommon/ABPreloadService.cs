/*
 * Warms asset bundles at service start by loading each listed bundle and then giving it back to
 * ABService.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCommon
{
    class ABPreloadService : Service
    {
        private static string[] AB_NAMES = new string[] {
                    "common/prefab/curtainpanel",
                    "common/prefab/blackcurtainpanel",
                    "common/texture/commonui",
                    "battle/texture/ui/loadingui",
                    "troop/prefab/trooppanel"
            };

        [Inject]
        private ABService mABService;

        public Yieldable PreloadAB(string abName)
        {
            // Runs DoPreloadAB as a job and returns its Yieldable, so a caller can wait for that
            // one bundle.
            return DoPreloadAB(abName).RunAsJob();
        }

        IEnumerator<Yieldable> Service.Start()
        {
            // Each preload is started as a separate job and not awaited, so Start finishes at once
            // while the loads continue.
            foreach (string abName in AB_NAMES)
            {
                PreloadAB(abName);
            }
            yield break;
        }

        void Service.Stop()
        {

        }

        private IEnumerator<Yieldable> DoPreloadAB(string abName)
        {
            ABAgent ab;
            // After the load, the extra yield waits one more step before the agent is returned
            // with Back.
            yield return mABService.Load(abName, out ab);
            yield return null;
            mABService.Back(ab);
        }
    }
}
