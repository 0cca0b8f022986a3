/*
 * Guide step that finds the flagged UI element, opens the focus view with the parameters and that
 * element's RectTransform, and waits until the view has entered. A missing flag logs an error and
 * ends the step without opening anything.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class FocusCmd : BasicGuideCmd
    {
        private FocusCmdParam mParam;

        [Inject(false)] private SGViewFacade mViewFacade;
        [Inject(false)] private ViewService mViewService;

        [InjectConstructor]
        public FocusCmd(GuideCmdModel model) : base(model)
        {
            mParam = model.FocusParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            var flag = GuideUIFlag.Get(mParam.FlagName, mParam.Index);

            if (flag.IsNull())
            {
                this.Error("找不到相应 GuideUIFlag -->> {0}", mParam.FlagName);
                yield break;
            }

            var id = mViewFacade.OpenGuideFocus(mParam, flag.gameObject.GetRectTrans());

            yield return mViewService.WaitViewState(id, ViewState.ENTRYED).RunAsJob();
        }

        public override void Cancel()
        {
            // Closing by view code means Cancel needs neither the id from DoExec nor the flag.
            mViewService.CloseView("GUIDE_FOCUS");
        }
    }
}
