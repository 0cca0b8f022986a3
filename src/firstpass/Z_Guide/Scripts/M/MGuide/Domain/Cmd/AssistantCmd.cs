/*
 * Guide step that opens the assistant view with its configured parameters and waits until that
 * view reaches ENTRYED. When GuideService.AutoGuide is set, a separate job closes the view after
 * half a second. Cancel closes it by view code.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class AssistantCmd : BasicGuideCmd
    {
        private AssistantCmdParam mParam;

        [Inject(false)] private SGViewFacade mViewFacade;

        [Inject(false)] private ViewService mViewService;

        [InjectConstructor]
        public AssistantCmd(GuideCmdModel model) : base(model)
        {
            mParam = model.AssistantParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            var viewID = mViewFacade.OpenGuideAssistant(mParam);

            yield return mViewService.WaitViewState(viewID, ViewState.ENTRYED).RunAsJob();


            var autoGuide = (bool) PrefStore.ForGlobal()["AUTO_GUIDE", false];

            if (GuideService.AutoGuide)
            {
                // Started as its own job and not yielded, so this step ends as soon as the view
                // has entered, and the close happens later.
                DoAutoGuide(viewID).RunAsJob();
            }
        }

        private IEnumerator<Yieldable> DoAutoGuide(int id)
        {
            yield return Jobs.WaitSecond(0.5f);
            mViewService.CloseView(id);
        }

        public override void Cancel()
        {
            // Closing by view code needs no id, so Cancel works even if DoExec never opened the
            // view.
            mViewService.CloseView("GUIDE_ASSISTANT");
        }
    }
}
