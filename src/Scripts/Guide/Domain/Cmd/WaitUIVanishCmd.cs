/*
 * Waits for one UI flag, found by name and index when the command starts, to be disabled; if no
 * such flag exists at that moment, the command finishes at once.
 */
using FF.Worker;
using FF.IOC.Injection;
using FF.Worker.Yield;


using System.Collections.Generic;
using Assets.Src.SG.M.MGuide.View;
using Assets.Src.SG.System;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class WaitUIVanishCmd : BasicGuideCmd
    {
        [Inject(false)]
        private ViewService mViewService;

        private WaitUIVanishCmdParam mParam;

        private bool uiVanish = false;

        [InjectConstructor]
        public WaitUIVanishCmd(GuideCmdModel model)
            : base(model)
        {
            mParam = model.WaitUIVanishParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
			var flag = GuideUIFlag.Get(mParam.FlagName, mParam.Index);
			if (flag.IsNull())
			{
				yield break;
			}
			
			// The filter compares against the instance found at the start, so only disabling that
			// same instance ends the wait, not another flag sharing its name.
			GuideUIFlag.onDisable.AddHandler(() =>{
				uiVanish = true;
			}, 0, true).Filter(temp=> temp.FlagName == mParam.FlagName && temp == flag);
			
			yield return Jobs.Wait(() => uiVanish);
        }

        public override void Cancel()
        {

        }
    }
}
