/*
 * Validates a new player name and, once the player confirms a cost prompt, sends it through
 * PlayerService with the player's current gender. OnViewActivated builds the cost text each time
 * the view activates, so CostDesc is filled before Rename shows it in the confirm box.
 */
using System.Collections.Generic;

namespace Assets.Src.SG.M.MCreateRole.Rename{
    using FF.IOC.Injection;
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MPlayer;
    using Assets.Src.SG.System;
    using Assets.Src.SG.Server.Service;

    class PlayerRenamePresenter : Presenter{

        [Inject(false)]
        PlayerRenameViewData mViewData;

        [Inject(false)]
        PlayerService mPlayerService;

        public void Rename(){
            // The checks run in order: blank, too long, shield word. The first failure shows a
            // floating prompt and nothing is sent.
            if(mViewData.Name.Value.IsBlank())
                ViewFacade.OpenFloat(CommonExtensions.GetLan("CREATE_ROLE_VIEW_EMPTY_NAME_PROMPT"));
            else if(mViewData.Name.Value.Length > Local.Ins["CREATE_ROLE_VIEW_MAX_NAME_LENGTH"])
                ViewFacade.OpenFloat(CommonExtensions.GetLan("CREATE_ROLE_VIEW_MAX_NAME_PROMPT"));
            else if(ShieldWordUtil.ContainShieldWord(mViewData.Name))
                ViewFacade.OpenFloat(CommonExtensions.GetLan("COMMON_CONTAIN_SHIELD_WORD_PROMPT"));
            else{
                // The rename is sent only from the confirm callback, and the view closes right
                // after the call without waiting for any reply.
                ViewFacade.OpenNormalConfirmBox(mViewData.CostDesc.Value, ()=>{
                    mPlayerService.Rename(mViewData.Name, mPlayerService.Player.Gender);
                    CloseView();
                });
            }
        }

        public override void OnViewActivated(){
            base.OnViewActivated();
            // The cost is the result of a localized Lua expression run with num = RenameTimes + 1.
            // For example, a player renamed twice gives num 3, and the result is put into the
            // localized cost template.
            mViewData.CostDesc.Value = CommonExtensions.GetLan("CREATE_ROLE_VIEW_RENAME_COST_DESC").Formatx(new object[]{
                LuaUtils.RunFxGetInt(CommonExtensions.GetLan("CREATE_ROLE_VIEW_RENAME_COST_LUA"), new Dictionary<string, object>{{"num", mPlayerService.Player.RenameTimes + 1}}, false)
            });
        }
    }
}
