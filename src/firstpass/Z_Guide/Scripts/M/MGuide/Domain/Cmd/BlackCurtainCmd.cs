/*
 * Guide step that shows or hides the black curtain view according to the Show parameter. Showing
 * opens the view only while GuideBlackCurtainView.INS is null and then waits for it to enter.
 * Hiding, and Cancel, close the view by code and clear INS.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MGuide.View;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class BlackCurtainCmd : BasicGuideCmd
    {
        private BlackCurtainCmdParam mParam;

        [Inject(false)] private SGViewFacade mViewFacade;

        [Inject(false)] private ViewService mViewService;

        [InjectConstructor]
        public BlackCurtainCmd(GuideCmdModel model) : base(model)
        {
            mParam = model.BlackCurtainParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            if (mParam.Show)
            {
                // A non-null INS counts as the curtain already being up, so a repeated show step
                // neither opens a second view nor waits.
                if (GuideBlackCurtainView.INS.IsNull())
                {
                    var id = mViewFacade.OpenGuideBlackCurtain();
                    yield return mViewService.WaitViewState(id, ViewState.ENTRYED).RunAsJob();
                }
            }
            else
            {
                mViewService.CloseView("GUIDE_BLACK_CURTAIN");

                // Clearing INS lets a later show step see null and open the curtain again.
                GuideBlackCurtainView.INS = null;
            }
        }

        public override void Cancel()
        {
            mViewService.CloseView("GUIDE_BLACK_CURTAIN");
            GuideBlackCurtainView.INS = null;
        }
    }
}
