/*
 * Initializes GameNotification when the service starts. Between Start and Stop it keeps OnPlause
 * subscribed to the game's pause event; that handler has an empty body, so pausing leads to no
 * action here.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Base;
using FF.IOC.Injection;
using FF.Worker;
using YieldableCollection = System.Collections.Generic.IEnumerator<FF.Worker.Yieldable>;

namespace Assets.Src.SG.System
{
    public class NotificationService : BasicService
    {
        protected override YieldableCollection Start()
        {
            GameNotification.Init(3);
            SGGame.Ins.onPause += OnPlause;
            yield break;
        }

        protected override void Stop()
        {
            SGGame.Ins.onPause -= OnPlause;
        }

        private void OnPlause(bool plause)
        {
        }

        [Inject(Lazy = false)]
        private SystemEventGroup mSEG;
    }
}
