/*
 * Guide step that closes the view named by the parameter's ViewCode and does not wait for it to go
 * away. Cancel has nothing to undo.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    class CloseUICmd : BasicGuideCmd
    {
        [Inject(false)]
        private ViewService mViewService;

        private CloseUICmdParam mParam;
        [InjectConstructor]
        public CloseUICmd(GuideCmdModel model) : base(model)
        {
            mParam = model.CloseUIParam;
        }


        protected override IEnumerator<Yieldable> DoExec()
        {
            mViewService.CloseView(mParam.ViewCode);
            // yield break only makes this method an iterator; the step completes right after the
            // close request.
            yield break;
        }

        public override void Cancel()
        {
            
        }
    }
}
