using System.Collections.Generic;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class MissionTests
    {
        private readonly GameAtHome mGame;

        public MissionTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void MissionOpensFromHome()
        {
            Player.Commands.Run("click MissionEntry");
            int id = mGame.WaitEntered("MISSION");
            mGame.Views.CloseView(id);
            Engine.Step(30);
            Assert.False(mGame.Views.CheckViewActive(id));
            // HOME, shown again, names the main mission going (MIS$main_1) and its progress
            BootedGame.StepUntil(() => Player.Commands.FindActive("HomePanel/MissionNameText") != null
                && Player.Commands.FindActive("HomePanel/MissionNameText").GetComponent<UnityEngine.UI.Text>().text == "将官府升到2级",
                "HOME's main mission");
            Assert.Contains("1/2", Player.Commands.FindActive("HomePanel/MissionConText").GetComponent<UnityEngine.UI.Text>().text);
        }

        [Fact]
        public void TheFinishedDailyMissionsRewardGrowsWithTheLevelAndIsReceived()
        {
            // the MISSION view's RewardBtn hands its mission to the presenter, which calls MissionService.ReceiveAward
            MissionService missions = mGame.Get<MissionService>();
            IList<Mission> daily = missions.GetMissionList(SGMissionType.DAILY);
            Assert.Single(daily);
            Assert.True(daily[0].IsFinished);
            // DAILY_MISS_REWARD_NORMAL of MIS$daily_1: 100 silver a player level (level 1)
            Assert.Equal(100, daily[0].AwardList[0].Num);

            int received = 0;
            mGame.Get<MissionEventGroup>().onMissionReceiveAwardSucc.AddHandler((s, itemID) => received = itemID, 0, true);
            missions.ReceiveAward(daily[0].ItemID);
            BootedGame.StepUntil(() => received == daily[0].ItemID, "the daily mission's reward received");
            BootedGame.StepUntil(() => daily[0].IsRewarded, "the daily mission rewarded");
        }

        [Fact]
        public void TheAchievementAwardViewListsTheAchievementProgressMissions()
        {
            // MISSION's AchievementAwardBtn: MissionPresenter.OpenAchAwardMissionView opens it so
            mGame.Opened.Remove("ACH_AWARD_MISSION");
            mGame.Get<SGViewFacade>().OpenAchAwardMission();
            int id = mGame.WaitEntered("ACH_AWARD_MISSION");
            BootedGame.StepUntil(() => Player.Commands.Tree().Contains("\"元宝+50\""), "MIS$achi_progress_1's award desc");
            mGame.Views.CloseView(id);
            mGame.WaitClosed(id);
        }
    }
}
