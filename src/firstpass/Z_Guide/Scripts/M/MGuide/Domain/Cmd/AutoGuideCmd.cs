/*
 * Guide step that finds the UI element flagged by name and index and simulates a click on it. If
 * no such flag exists it logs an error and ends. Cancel has nothing to undo.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class AutoGuideCmd : BasicGuideCmd
    {
        private AutoGuideCmdParam mParam;

        [InjectConstructor]
        public AutoGuideCmd(GuideCmdModel model) : base(model)
        {
            mParam = model.AutoGuideParam;
        }


        protected override IEnumerator<Yieldable> DoExec()
        {
            var f = GuideUIFlag.Get(mParam.FlagName, mParam.Index);

            if (f.IsNull())
            {
                this.Error("找不到相应 GuideUIFlag -->> {0}", mParam.FlagName);
                yield break;
            }

            f.SimulationClick();
        }

        public override void Cancel()
        {
        }
    }
}
