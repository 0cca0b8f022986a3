/*
 * Waits until at least the configured number of UI flags with one name exist. It checks once up
 * front, then again on each flag enable event until the threshold is reached.
 */
using FF.Worker;
using FF.IOC.Injection;
using FF.Worker.Yield;


using System.Collections.Generic;
using Assets.Src.SG.M.MGuide.View;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class WaitUICountCmd : BasicGuideCmd
    {
        private WaitUICountParam mParam;

        private bool mOK = false;

        [InjectConstructor]
        public WaitUICountCmd(GuideCmdModel model)
            : base(model)
        {
            mParam = model.WaitUICountParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            CheckOK();

            if (mOK)
            {
                yield break;
            }

            // Registered only when the first check fails; OnUI removes this handler itself once
            // the count is met.
            GuideUIFlag.onEnable.AddHandler(OnUI, 0, false);

            yield return Jobs.Wait(() => mOK);
        }

        private void OnUI(GuideUIFlag flag)
        {
            CheckOK();

            if (mOK)
            {
                GuideUIFlag.onEnable.RemoveHandler(OnUI);
            }
        }

        private void CheckOK()
        {
            // The threshold is inclusive: with Count 3, three listed flags already satisfy it, and
            // a Count of 0 or less is met on the first check.
            if (GuideUIFlag.GetList(mParam.FlagName).Count >= mParam.Count)
            {
                mOK = true;
            }
        }

        public override void Cancel()
        {

        }
    }
}
