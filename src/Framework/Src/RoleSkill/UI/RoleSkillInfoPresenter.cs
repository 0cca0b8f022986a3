/*
 * Fills the skill info popup's view data from a role skill. It asks the item service to evaluate
 * the upgrade action at the current level, then turns two of the resulting demand checks, player
 * level and cost, into localized lines tinted green when met and red when not.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MRoleSkill.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MRoleSkill
{
    class RoleSkillInfoPresenter : Presenter
    {
        [Inject(false)]
        RoleSkillInfoViewData data;

        [Inject(false)]
        ItemService mIS;

        public void UpdateSkillInfo(RoleSkill roleSkill)
        {
            data.NameInfo.Value = roleSkill.Name + " Lv." + roleSkill.Level;
            data.DescInfo.Value = roleSkill.InfoDesc2;
            
            //需求计算
            Dictionary<string, object> tData = new Dictionary<string, object>();
            tData["level"] = roleSkill.Level;
            // The level is passed in the data dictionary so the action's demands are evaluated
            // against the skill's current level.
            ActionResult actionResult = mIS.TryToDoAction(Core.Framework.Domain.LocalAction.ROLE_SKILL_UPGRADE, roleSkill, tData);

            //升级
            DemandResult demandResult = actionResult.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
            // ExpectValue is the required amount inserted into the localized template; Satisfied
            // decides the tint below.
            string desc = CommonExtensions.GetLan("ROLESKILL_ROLESKILLINFOVIEW_UPGRADE_DEMAND_1").Formatx(demandResult.ExpectValue);
            if (demandResult.Satisfied)
            {
                desc = desc.FormatColor(Color.green);
            }
            else
            {
                desc = desc.FormatColor(Color.red);
            }
            data.DemandDesc1.Value = desc;

            //银币
            demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            desc = CommonExtensions.GetLan("ROLESKILL_ROLESKILLINFOVIEW_UPGRADE_DEMAND_2").Formatx(demandResult.ExpectValue);
            if (demandResult.Satisfied)
            {
                desc = desc.FormatColor(Color.green);
            }
            else
            {
                desc = desc.FormatColor(Color.red);
            }
            data.DemandDesc2.Value = desc;
        }
    }
}
