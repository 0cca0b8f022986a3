/*
 * Guide step that converts the parameter's X and Y to integers and asks the world service to focus
 * on that position, passing false as the second argument. The step then ends at once; Cancel does
 * nothing.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MWorld;
using FF.Common;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class MoveUICmd : BasicGuideCmd
    {
        [Inject(false)] private WorldService mWorldService;

        private MoveUICmdParam mParam;

        [InjectConstructor]
        public MoveUICmd(GuideCmdModel model) : base(model)
        {
            mParam = model.MoveUIParam;
        }

        protected override IEnumerator<Yieldable> DoExec()
        {
            // Convert.ToInt32 turns a null value into 0, so a missing X or Y focuses on coordinate
            // 0.
            var x = Convert.ToInt32(mParam.X);
            var y = Convert.ToInt32(mParam.Y);
            mWorldService.Focus(Pos.Create(x, y), false);

            yield break;
        }

        public override void Cancel()
        {
        }
    }
}
