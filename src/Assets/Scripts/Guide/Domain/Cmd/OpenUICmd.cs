/*
 * Opens the view named by the command's view code and finishes without waiting for that view;
 * cancelling closes the same view code.
 */
using FF.Worker;
using FF.IOC.Injection;
using FF.Worker.Yield;
using System.Collections.Generic;

using Assets.Src.SG.Server;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

using Assets.Src.SG.M.MGuide.View;

using ViewService = Assets.Src.SG.System.ViewService;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    internal class OpenUICmd : BasicGuideCmd
    {
        [Inject(false)]
        private ViewService mViewService;

        private OpenUICmdParam mParam;

        [InjectConstructor]
        public OpenUICmd(GuideCmdModel model)
            : base(model)
        {
            mParam = model.OpenUIParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            mViewService.OpenView(mParam.ViewCode);
            // Ending here lets the command complete in the same run that opened the view.
            yield break;
        }

        public override void Cancel()
        {
            mViewService.CloseView(mParam.ViewCode);
        }
    }
}
