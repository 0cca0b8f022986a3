/*
 * Base presenter for mission screens. It claims a mission's award through MissionService and
 * allows only one claim to run at a time.
 */
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class BasicMissionPresenter : Presenter      //任务基本界面
    {
        [InjectAttribute(isOptional = false)]
        private MissionService mMissionService;

        private bool mReceiveAwardLock;
        public virtual IEnumerator<FF.Worker.Yieldable> ReceiveAward(MissionItemViewData vd)
        {
            // A claim started while another is still pending ends at once without calling the
            // service, so a double tap sends only one request.
            if (mReceiveAwardLock)
            {
                yield break;
            }
            mReceiveAwardLock = true;
            yield return mMissionService.ReceiveAward((int)vd.ItemID);
            mReceiveAwardLock = false;
        }
    }
}
