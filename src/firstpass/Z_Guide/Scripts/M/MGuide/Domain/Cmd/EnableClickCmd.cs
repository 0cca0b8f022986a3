/*
 * Guide step that looks up the UI flag by name and index and sets its EnableClick to true. A
 * missing flag is logged as an error and the step ends. Cancel leaves the flag's click state as it
 * is.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MGuide.Domain.Cmd
{
    public class EnableClickCmd : BasicGuideCmd
    {
        private EnableClickCmdParam mParam;

        [InjectConstructor]
        public EnableClickCmd(GuideCmdModel model) : base(model)
        {
            mParam = model.EnableClickParam;
        }


        protected override IEnumerator<Yieldable> DoExec()
        {
            var f = GuideUIFlag.Get(mParam.FlagName, mParam.Index);

            if (f.IsNull())
            {
                this.Error("找不到相应 GuideUIFlag -->> {0}", mParam.FlagName);
                yield break;
            }

            f.EnableClick = true;
        }

        public override void Cancel()
        {
        }
    }
}
