/*
 * Guide step that turns on Highlighted for the flagged UI element. When GuideService.AutoGuide is
 * set, it also starts a separate job that clicks the element after one second. Cancel looks the
 * flag up again and turns the highlight off if it still exists.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class HighlightCmd : BasicGuideCmd
    {
        private HighlightCmdParam mParam;

        [InjectConstructor]
        public HighlightCmd(GuideCmdModel model) : base(model)
        {
            mParam = model.HighlightParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            var flag = GuideUIFlag.Get(mParam.FlagName, mParam.Index);

            if (flag.IsNull())
            {
                this.Error("找不到相应 GuideUIFlag -->> {0}", mParam.FlagName);
                yield break;
            }

            flag.Highlighted = true;
            if (GuideService.AutoGuide)
            {
                // Not yielded, so the step ends right after highlighting, and the click comes a
                // second later.
                DoAutoGuide(flag).RunAsJob();
            }
        }

        private IEnumerator<Yieldable> DoAutoGuide(GuideUIFlag f)
        {
            yield return Jobs.WaitSecond(1);
            // The flag may have been destroyed during the wait; Unity's bool check is then false,
            // so no click is simulated.
            if (f)
            {
                f.SimulationClick();
            }
        }


        public override void Cancel()
        {
            var flag = GuideUIFlag.Get(mParam.FlagName, mParam.Index);
            if (flag.IsNotNull())
            {
                flag.Highlighted = false;
            }
        }
    }
}
