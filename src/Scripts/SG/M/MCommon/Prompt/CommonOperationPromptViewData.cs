/*
 * Observable state for the operation prompt. Init gives each value its default: an empty
 * description, the RECHARGE type and IsRecharge false. CommonOperationPromptPanel binds Desc and
 * IsRecharge.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.Prompt {
    class CommonOperationPromptViewData : ViewData {
        protected override void Init() {
            Desc = NewVal<string>(string.Empty);
            Type = NewVal<OperationPromptType>(OperationPromptType.RECHARGE);
            IsRecharge = NewVal<bool>(false);
        }

        public ObsVal<string> Desc { get; private set; }
        public ObsVal<OperationPromptType> Type { get; private set; }
        public ObsVal<bool> IsRecharge { get; private set; }
    }
}
