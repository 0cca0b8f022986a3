/*
 * Waits for a click on the UI flag whose name and index both match the command's parameters; the
 * filter ignores clicks on any other flag.
 */
using FF.Worker;
using FF.IOC.Injection;
using FF.Worker.Yield;


using System.Collections.Generic;
using Assets.Src.SG.M.MGuide.View;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class WaitUIClickCmd : BasicGuideCmd
    {
        private WaitUIClickCmdParam mParam;

        [InjectConstructor]
        public WaitUIClickCmd(GuideCmdModel model)
            : base(model)
        {
            mParam = model.WaitUIClickParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
			yield return GuideUIFlag.onClick.Wait().Filter(f=>{ f.Filter(Filter); });
        }
		
		/// <summary>
		/// Both fields must match, so a flag with the right name but another index does not count.
		/// </summary>
		private bool Filter(GuideUIFlag flag)
		{
			return flag.FlagName == mParam.FlagName && flag.Index == mParam.Index;
		}

        public override void Cancel()
        {

        }
    }
}
