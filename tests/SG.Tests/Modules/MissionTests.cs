/*
 * Exercises the mission module against the shared home game. It drives the UI with clicks and
 * reads the outcome from MissionService and ResourcesService, polling with StepUntil because
 * answers and view changes arrive over later frames. The main-mission tests share one player, so a
 * mission may already have been finished or rewarded by another test; the code checks IsAccepted
 * before driving an upgrade instead of assuming a fresh state. The last test uses a separate peer
 * session and asks the game server directly, so the shared player is left untouched.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class MissionTests
    {
        /// <summary>
        /// Item ID of the imperial city building, passed to BuildingService.GetBuilding when the
        /// upgrade is sped up.
        /// </summary>
        private const int IMPERIAL_CITY = 1071000001;
        private readonly GameAtHome mGame;

        public MissionTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void MissionOpensFromHome()
        {
            int id = mGame.Click("MissionEntry", "MISSION");
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
            // HOME, shown again, names the main mission that goes (MIS$main_1, or MIS$main_2 once a test rewarded it)
            Mission main = mGame.Get<MissionService>().GetMissionList(SGMissionType.MAIN)[0];
            // The HOME panel is shown again only some frames after MISSION closes, so the poll
            // checks that the text object exists before reading its text.
            BootedGame.StepUntil(() => Player.Commands.FindActive("HomePanel/MissionNameText") != null
                && Player.Commands.FindActive("HomePanel/MissionNameText").GetComponent<UnityEngine.UI.Text>().text == main.Model.Desc,
                "HOME's main mission");
            // Both MIS$main_1 and MIS$main_2 begin with this prefix, so the check holds whichever
            // one the earlier tests left as the main mission.
            Assert.StartsWith("将官府升到", main.Model.Desc);
        }

        // MIS$main_1 (the imperial city to level 2): its row's go-to opens the imperial city's BUILDING_UPGRADE, whose
        // upgrade finishes the mission (unless an earlier test's did); its RewardBtn pays 500 wood. The main mission goes
        // on to MIS$main_2 (the imperial city to level 3), which HOME names and whose MissionTipsEntry opens the upgrade.
        [Fact]
        public void TheMainMissionFinishesOnTheUpgradeItsRowLeadsToAndPays()
        {
            MissionService missions = mGame.Get<MissionService>();
            ResourcesService res = mGame.Get<ResourcesService>();
            // The ID is taken before anything changes, so the later lookups keep following this
            // mission after the main list moves on to the next one.
            int mainID = missions.GetMissionList(SGMissionType.MAIN)[0].ItemID;
            Mission main;
            int id = mGame.Click("MissionEntry", "MISSION");
            // If the mission is not accepted, an earlier test's upgrade has already finished it,
            // so only the waits below run.
            if (missions.GetMission(mainID, out main) && main.IsAccepted)
            {
                int upgrade = mGame.Click("ItemTemplate/MainMissionGotoBtn", "BUILDING_UPGRADE");
                Assert.StartsWith("clicked", Player.Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
                // Speeding up finishes the upgrade at once, which the mission needs in order to
                // count as finished.
                mGame.SpeedUpBuilding(mGame.Get<Assets.Src.SG.M.MBuilding.BuildingService>().GetBuilding(IMPERIAL_CITY));
                mGame.WaitClosed(upgrade);
            }
            // Re-reading through the out parameter refreshes main, and that refreshed instance is
            // the one checked on the reward line below.
            BootedGame.StepUntil(() => missions.GetMission(mainID, out main) && main.IsFinished, "the main mission finished");
            // Wood is read before the reward is taken, so the +500 check is relative: 1200 before
            // means 1700 after.
            long wood = res.GetResourceNum(ResourcesType.WOOD);
            BootedGame.StepUntil(() => Player.Commands.FindActive("TabContent0/ScrollViewPanel/ItemTemplate/RewardBtn") != null, "the row's RewardBtn");
            Assert.StartsWith("clicked", Player.Commands.Run("click TabContent0/ScrollViewPanel/ItemTemplate/RewardBtn"));
            BootedGame.StepUntil(() => main.IsRewarded && res.GetResourceNum(ResourcesType.WOOD) == wood + 500, "the main mission paid");

            mGame.CloseBackHome(id);
            // Once main_1 is rewarded, the main list must hold exactly one entry, and its alias
            // must be MIS$main_2.
            BootedGame.StepUntil(() => missions.GetMissionList(SGMissionType.MAIN).Count == 1
                && missions.GetMissionList(SGMissionType.MAIN)[0].Model.Alias == "MIS$main_2", "the next main mission");
            BootedGame.StepUntil(() => Player.Commands.FindActive("HomePanel/MissionNameText").GetComponent<UnityEngine.UI.Text>().text == "将官府升到3级",
                "HOME naming the next main mission");
            Mission next = missions.GetMissionList(SGMissionType.MAIN)[0];
            // The go-to tip is driven only while main_2 is still open; if another test finished
            // it, that step is skipped.
            if (next.IsAccepted)
            {
                int upgrade = mGame.Click("MissionTipsEntry", "BUILDING_UPGRADE");
                Assert.StartsWith("皇城Lv.", Player.Commands.FindActive("SingleUpgradeContainer/NameText").GetComponent<UnityEngine.UI.Text>().text);
                mGame.CloseBackHome(upgrade);
            }
        }

        // The daily tab's row RewardBtn pays the finished daily mission (DAILY_MISS_REWARD_NORMAL of MIS$daily_1: 100
        // silver a player level); its activeness finishes MIS$daily_progress_1, whose award view DailyRewardTipBtn
        // opens (its row's text the award's) and whose 20 gold DailyProRewardBtn takes.
        [Fact]
        public void TheFinishedDailyMissionAndTheActivenessItGivesPay()
        {
            MissionService missions = mGame.Get<MissionService>();
            ResourcesService res = mGame.Get<ResourcesService>();
            IList<Mission> dailies = missions.GetMissionList(SGMissionType.DAILY);
            // The game starts with exactly one daily mission, and it is already finished, so its
            // reward can be taken at once.
            Assert.Single(dailies);
            Mission daily = dailies[0];
            Assert.True(daily.IsFinished);
            // At 100 silver per player level, an award of 100 is what a level-one player gets.
            Assert.Equal(100, daily.AwardList[0].Num);
            // The activeness mission's ID is read up front so it can be looked up again after the
            // daily reward changes its state.
            int progressID = missions.GetMissions(SGMissionType.DAILY_PROGRESS).GetFirst().Value.ItemID;
            Mission progress = null;
            int id = mGame.Click("MissionEntry", "MISSION");
            // This tab shows TabContent1, the daily list that every later path refers to.
            Assert.StartsWith("clicked", Player.Commands.Run("click MissionTabbarPanel/TabList/ItemTemplate#3"));
            long silver = res.GetResourceNum(ResourcesType.SILVER);
            BootedGame.StepUntil(() => Player.Commands.FindActive("TabContent1/ScrollViewPanel/ItemTemplate/RewardBtn") != null, "the daily row");
            Assert.StartsWith("clicked", Player.Commands.Run("click TabContent1/ScrollViewPanel/ItemTemplate/RewardBtn"));
            // Silver is only checked to have grown, not by an exact amount.
            BootedGame.StepUntil(() => daily.IsRewarded && res.GetResourceNum(ResourcesType.SILVER) > silver, "the daily mission paid");
            // This lookup assigns progress, which the gold check further on reads.
            BootedGame.StepUntil(() => missions.GetMission(progressID, out progress) && progress.IsFinished, "the activeness mission finished");
            int award = mGame.Click("TabContent1/DailyRewardTipBtn", "DAILY_PRO_MISSION_AWARD");
            Assert.Contains("\"元宝+20\"", Player.Commands.Tree()); // its row's text: MIS$daily_progress_1's awardDesc
            mGame.Close(award);
            // Gold is read just before the activeness reward, so the +20 is measured against it.
            long gold = res.GetResourceNum(ResourcesType.GOLD);
            Assert.StartsWith("clicked", Player.Commands.Run("click TabContent1/DailyProRewardBtn"));
            BootedGame.StepUntil(() => progress.IsRewarded && res.GetResourceNum(ResourcesType.GOLD) == gold + 20, "the activeness award paid");
            mGame.CloseBackHome(id);
        }

        [Fact]
        public void TheAchievementAwardViewListsTheAchievementProgressMissions()
        {
            // MISSION's AchievementAwardBtn: MissionPresenter.OpenAchAwardMissionView opens it so
            mGame.Opened.Remove("ACH_AWARD_MISSION");
            // The facade call here is the same one the button's presenter makes.
            mGame.Get<SGViewFacade>().OpenAchAwardMission();
            int id = mGame.WaitEntered("ACH_AWARD_MISSION");
            BootedGame.StepUntil(() => Player.Commands.Tree().Contains("\"元宝+50\""), "MIS$achi_progress_1's award desc");
            mGame.Views.CloseView(id);
            mGame.WaitClosed(id);
        }

        // MIS$player_achi_1 (角色达到5级) follows the player's level: refused before, finished at level 5 by the level-up an
        // upgrade brings; its reward gives its 10 achievement points, which move MIS$achi_progress_1.
        [Fact]
        public void TheLevelAchievementFinishesAtLevelFiveAndPaysItsPoints()
        {
            // A separate peer has its own player record, so setting its level and exp here leaves
            // the shared game untouched.
            GameServer.Session peer = mGame.Peer("achiever", "成就者");
            GameServer.PlayerRecord p = peer.Player;
            // The peer is below level 5, so taking the level achievement's award is refused.
            Assert.Equal(GameServer.Answers.NOT_GAINABLE, mGame.Ask(peer, Assets.Src.SG.Server.Service.MissionRemoteService.P_ReceiveAward, 1082000004).ResultCode);
            p.Level = 4;
            p.Exp = 399; // an upgrade to level 2 gives 20 exp, past level 4's 400
            // A result code of 0 means the upgrade was accepted, and the 20 exp it grants crosses
            // the 400 threshold.
            Assert.Equal(0, mGame.Ask(peer, Assets.Src.SG.Server.Service.BuildingRemoteService.P_Upgrade, 1071000001L, (int)BuildingUpgradeType.SYCEE).ResultCode);
            Assert.Equal(5, p.Level);
            Assert.Equal(0, mGame.Ask(peer, Assets.Src.SG.Server.Service.MissionRemoteService.P_ReceiveAward, 1082000004).ResultCode);
            // The award is the 10 achievement points, credited straight into the peer's resources.
            Assert.Equal(10, p.Resources[(int)ResourcesType.ACHIEVEMENT]);
            // The server pushes an alteration for mission 1082000005 whose first condition now
            // stands at 10, showing the points were counted toward it.
            Assert.Contains(peer.Pushes, o => o is Assets.Src.SG.Server.DTO.MissionAlterDTO
                && ((Assets.Src.SG.Server.DTO.MissionAlterDTO)o).itemID == 1082000005 && ((Assets.Src.SG.Server.DTO.MissionAlterDTO)o).mission.conditions[0].current == 10);
        }
    }
}
