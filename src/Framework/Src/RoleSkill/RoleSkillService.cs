/*
 * Keeps the player's role skills in memory and syncs them with the server. On start it loads every
 * role skill item model into a map keyed by item ID, then applies the levels from the game
 * snapshot DTO. Reset and upgrade requests run as jobs that wait on a remote call and, on success,
 * patch the affected skills, refresh their capacity suppliers and raise the skill-changed event.
 * The service also acts as the item provider for the role skill item type, so other code can
 * resolve skills through the item service.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MRoleSkill.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using static Assets.Src.SG.System.ServerService;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MRoleSkill
{
    class RoleSkillService : Service, ItemProvider
    {
        [Inject(false)]
        GameDTOHolder holder;
        [Inject(false)]
        ItemService mItemService;
        [Inject(false)]
        RoleSkillRemoteService mRoleSkillRemoteService;
        [Inject(false)]
        RoleSkillEventGroup mRoleSkillEventGroup;
        [Inject(false)]
        FloatService mFS;

        /// <summary>
        /// Built in Start and null until then, so GetSkill and SkillList must not be called before
        /// the service has started.
        /// </summary>
        IDictionary<int, RoleSkill> skillMap;

        int resetSkillCost;
        public int ResetSkillCost {
            get
            {
                return resetSkillCost;
            }
        }

        /// <summary>
        /// Indexer lookup: an item ID with no loaded model throws rather than returning null.
        /// </summary>
        public RoleSkill GetSkill(int itemID)
        {
            return skillMap[itemID];
        }

        public IList<RoleSkill> SkillList
        {
            get
            {
                return skillMap.Values.Stream().ToList();
            }
        }

        public void ResetSkill()
        {
            // Returns before the server answers; listen to onSkillChanged for the outcome.
            JobCenter.Ins.RunJob(DoResetSkill());
        }

        public void UpgradeSkill(int itemID, bool autoBuy)
        {
            JobCenter.Ins.RunJob(DoUpgradeSkill(itemID, autoBuy));
        }

        IEnumerator<Yieldable> DoResetSkill()
        {
            ServerResult result = mRoleSkillRemoteService.ResetSkill();
            // Suspends the job until the server call completes; Succeed and Response are only read
            // after this.
            yield return result;
            if (result.Succeed)
            {
                RoleSkillListDTO roleSkillListDTO = result.Response.GetBody<RoleSkillListDTO>();
                for (int i = 0; i < roleSkillListDTO.skillList.Count; i++)
                {
                    RoleSkillDTO skillDTO = roleSkillListDTO.skillList[i];
                    UpdateSkill(skillDTO);
                }
                // Raised once after the whole list is applied, not once per skill.
                mRoleSkillEventGroup.onSkillChanged.Trigger(this);
            }
        }

        IEnumerator<Yieldable> DoUpgradeSkill(int itemID, bool autoBuy)
        {
            ServerResult result = mRoleSkillRemoteService.UpgradeSkill(itemID, autoBuy);
            yield return result;
            if (result.Succeed)
            {
                mFS.FloatImage("levelUp");
                RoleSkillDTO skillDTO = result.Response.GetBody<RoleSkillDTO>();
                UpdateSkill(skillDTO);
                mRoleSkillEventGroup.onSkillChanged.Trigger(this);
            }
        }

        void UpdateSkill(RoleSkillDTO skillDTO)
        {
            // Throws if the server returns an item ID that is absent from the loaded models.
            RoleSkill roleSkill = GetSkill(skillDTO.itemID);
            roleSkill.Level = skillDTO.level;
            CapacityStore.Ins.AddOrUpdateSupplier(skillDTO.capacityItem);
        }

        IEnumerator<Yieldable> Service.Start()
        {
            yield return null;

            resetSkillCost = (int)Core.Common.Local.Ins["PLAYER_PLAYERINFOVIEW_RESET_SKILL_COST"];

            mItemService.RegisterItemProvider(this, SGItemType.ROLE_SKILL);

            // Each role skill model is wrapped in a RoleSkill keyed by its item ID; levels are
            // filled in by the loop below.
            skillMap = mItemService.GetItemModels<RoleSkillModel>(SGItemType.ROLE_SKILL, null).
                Stream().
                ToDic(model => model.ItemID, model => new RoleSkill(model));

            RoleSkillListDTO dto = holder.GameDTO.roleSKillList;
            dto.skillList.Stream().ForEach(roleSkillDTO =>
            {
                UpdateSkill(roleSkillDTO);
            });
        }

        void Service.Stop()
        {
        }

        Item ItemProvider.GetSingleItem(int itemID)
        {
            return GetSkill(itemID);
        }
    }
}
