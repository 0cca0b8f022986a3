/*
 * Finishes once the UI flag with the configured name and index exists. If it already exists, the
 * command finishes at once; otherwise it listens for flag enable events.
 */
using FF.Worker;
using FF.IOC.Injection;
using FF.Worker.Yield;


using System.Collections.Generic;
using Assets.Src.SG.M.MGuide.View;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class WaitUIAppearCmd : BasicGuideCmd
    {
        private WaitUIAppearCmdParam mParam;

        private bool uiAppear = false;

        [InjectConstructor]
        public WaitUIAppearCmd(GuideCmdModel model)
            : base(model)
        {
            mParam = model.WaitUIAppearParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
			var flag = GuideUIFlag.Get(mParam.FlagName, mParam.Index);
			if (flag.IsNotNull())
			{
				yield break;
			}
			
			GuideUIFlag.onEnable.AddHandler(() =>{
				uiAppear = true;
			}, 0, true).Filter(temp=> temp.FlagName == mParam.FlagName);
			
			// The handler filter matches only the name, so a flag with the same name but another
			// index also sets uiAppear. Looking the flag up again by name and index keeps the wait
			// going until that exact flag exists.
			yield return Jobs.Wait(() => uiAppear && GuideUIFlag.Get(mParam.FlagName, mParam.Index).IsNotNull());
        }

        public override void Cancel()
        {

        }
    }
}
