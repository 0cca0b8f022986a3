/*
 * Presenter for the operation prompt: args give the prompt type and description, and Recharge
 * opens the pay plan and closes the prompt.
 */
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.Prompt {
    class CommonOperationPromptPresenter : Core.Framework.Presenter {
        [Inject(false)]
        private CommonOperationPromptViewData mViewData;

        public CommonOperationPromptPresenter() {
            
        }
        public void Recharge() {
            ViewFacade.OpenPayPlan();
            CloseView();
        }

        public override void OnViewEntered(object[] args)
        {
            base.OnViewEntered(args);
            // args[0] must be an OperationPromptType and args[1] a string; IsRecharge is true only
            // for RECHARGE.
            mViewData.Type.Value = (OperationPromptType)args[0];
            mViewData.Desc.Value = (string)args[1];
            mViewData.IsRecharge.Value = OperationPromptType.RECHARGE == (OperationPromptType)mViewData.Type;
        }
    }
}
