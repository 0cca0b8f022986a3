using UnityEngine;
using Assets.Src.SG.M.MPlayer.View;
using Player;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MRoleSkill;
using Assets.Src.SG.M.MRoleSkill.Domain;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class RoleSkillTests
    {
        private readonly GameAtHome mGame;

        public RoleSkillTests(GameAtHome game)
        {
            mGame = game;
        }

        // ROLE_SKILL (opened as PLAYER_INFO's skill item opens it) shows what the next level needs; the upgrade PLAYER_INFO
        // asks for when the silver suffices (RoleSkillService.UpgradeSkill) pays it and raises the skill a level.
        [Fact]
        public void UpgradingARoleSkillPaysTheSilverItsInfoShows()
        {
            RoleSkillService skills = mGame.Get<RoleSkillService>();
            ResourcesService resources = mGame.Get<ResourcesService>();
            RoleSkill skill = skills.SkillList[0];
            int level = skill.Level;
            // what earlier steps paid has arrived: the silver shown is the server's
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER)
                == mGame.Server.FindPlayerByName(GameAtHome.ROLE_NAME).Resources[(int)ResourcesType.SILVER], "the silver of earlier steps");
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            long cost = (level + 1) * 100;

            mGame.Opened.Remove("ROLE_SKILL");
            mGame.Get<SGViewFacade>().OpenRoleSkillInfo(skill);
            int id = mGame.WaitEntered("ROLE_SKILL");
            Assert.Contains("Roleskill upgrade demand 2: " + cost, mGame.ViewDataOf<RoleSkillInfoViewData>(id).DemandDesc2.Value);
            mGame.CloseBackHome(id);

            skills.UpgradeSkill(skill.ItemID, false);
            BootedGame.StepUntil(() => skill.Level == level + 1, "the skill upgraded");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) == silver - cost, "the silver paid");
        }
    
        // PLAYER_INFO's skill tab: the second skill row's SkillInfoBtn opens ROLE_SKILL with the skill; the row's own catcher
        // (UpgradeSkillBtn) learns the skill's next level (#1 of each name is the panel root's bare copy).
        [Fact]
        public void PlayerInfosSkillRowOpensRoleSkillAndLearnsIt()
        {
            RoleSkill skill = mGame.Get<RoleSkillService>().SkillList[1];
            int level = skill.Level;
            int id = mGame.Click("PlayerInfoEntry", "PLAYER_INFO");
            try
            {
                mGame.ViewDataOf<PlayerInfoPresenter>(id).SelectTab(1);
                Engine.Step(5);
                mGame.Opened.Remove("ROLE_SKILL");
                int info = mGame.Click("SkillInfoBtn#3", "ROLE_SKILL");
                Assert.StartsWith(skill.Name, mGame.ViewDataOf<RoleSkillInfoViewData>(info).NameInfo.Value);
                mGame.Close(info);
                Assert.StartsWith("clicked", Commands.Run("click UpgradeSkillBtn#3"));
                BootedGame.StepUntil(() => skill.Level == level + 1, "the skill learned");
            }
            finally
            {
                mGame.CloseBackHome(id);
            }
        }

        // A skill whose level demand the player's level does not reach (RSK$skill_3: level 5) is refused with the demand
        // type PLAYER_LEVEL_GE, floated as its ERRORCODE text, not as too little.
        [Fact]
        public void ASkillAboveThePlayersLevelIsRefusedForTheLevel()
        {
            GameServer.Session peer = mGame.Peer("low-learner", "学徒");
            Assert.Equal((int)SGDemandType.PLAYER_LEVEL_GE,
                mGame.Ask(peer, Assets.Src.SG.Server.Service.RoleSkillRemoteService.P_UpgradeSkill, 1107000003, false).ResultCode);
            Assert.Equal("等级不足", (string)Assets.Src.Core.Common.Local.Ins["ERRORCODE_" + (int)SGDemandType.PLAYER_LEVEL_GE]);
        }
    }
}
