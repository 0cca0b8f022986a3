using System.Linq;
using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionCampaign;
using Assets.Src.SG.M.MLegionCampaign.Domain;
using Assets.Src.SG.M.MLegionCampaign.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class LegionCampaignTests
    {
        private readonly GameAtHome mGame;

        public LegionCampaignTests(GameAtHome game)
        {
            mGame = game;
        }

        // LEGION's campaign function opens LEGION_CAMPAIGN, listing the chapters (item models LCC$...): the first open
        // to a level-1 legion with its three levels, the second locked until the legion's level 2; the challenge times
        // left of a day's five.
        [Fact]
        public void LegionCampaignListsTheChaptersOpenToTheLegionsLevel()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.Opened.Remove("LEGION_CAMPAIGN");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(3);
            int id = mGame.WaitEntered("LEGION_CAMPAIGN");
            LegionCampaignViewData campaign = mGame.ViewDataOf<LegionCampaignViewData>(id);
            BootedGame.StepUntil(() => campaign.LevelItemList.Count == 2
                && campaign.LevelItemList.ToList(c => (string)c.UndoLevel)[0].EndsWith("/3"), "the chapters of the server");
            Assert.Equal("军团成员合力讨伐黄巾余党", campaign.LevelItemList.ToList(c => (string)c.Desc)[0]);
            BootedGame.StepUntil(() => ((string)campaign.RemainTimesText).EndsWith("/5</color>"), "the challenge times left of a day's five");
            Assert.Contains("军团2级解锁", campaign.LevelItemList.ToList(c => (string)c.Desc)[1]);
            mGame.CloseBackHome(id, legion);
        }

        // The first chapter's ChapterItem opens its CAMPAIGN_MAP, listing its levels (LCL$chapter_1_i) with the blood
        // the legion left them; the open level opens CAMPAIGN_MAP_CHALLENGE, whose challenge (a challenge time) sends
        // the strongest form on TROOP_NO_ANIME: the fight on BATTLE takes as many of the guards as it sends, shown on
        // BATTLE_RESULT and in the level's blood on the map again. Once passed, a tap on the level takes its silver.
        [Fact]
        public void AMemberFightsALegionCampaignLevelAndTakesItsAward()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.Opened.Remove("LEGION_CAMPAIGN");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(3);
            int campaign = mGame.WaitEntered("LEGION_CAMPAIGN");
            LegionCampaignService service = mGame.Get<LegionCampaignService>();
            BootedGame.StepUntil(() => service.ChapterList[0].TotalLevelsNum > 0, "the chapters of the server");
            ResourcesService res = mGame.Get<ResourcesService>();
            long times = res.GetResourceNum(ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES);
            int map = mGame.Click("ScrollView/ChapterItem#2", "CAMPAIGN_MAP");
            Assets.Src.SG.M.MCampaignMap.Map.CampaignMapViewData levels = mGame.ViewDataOf<Assets.Src.SG.M.MCampaignMap.Map.CampaignMapViewData>(map);
            BootedGame.StepUntil(() => levels.LevelList.Count == 3, "the chapter's levels");
            LegCampLevels level = service.LevelsList.First(l => l.State == GameLevelsState.NORMAL);
            int blood = level.CurrentBlood;
            string item = "LevelsPanel/CampaignItem#" + (service.LevelsList.IndexOf(level) + 2); // after the list's template

            mGame.Click(item, "CAMPAIGN_MAP_CHALLENGE");
            int result = CampaignMapTests.Fight(mGame);
            BattleResultViewData vd = mGame.ViewDataOf<BattleResultViewData>(result);
            int taken = int.Parse(vd.DefLossNumber.Value);
            Assert.True(taken > 0);
            Assert.Equal(taken == blood, vd.IsAtkWin.Value);
            Assert.Contains("Lv." + mGame.Get<Assets.Src.SG.M.MPlayer.PlayerService>().Player.Level + "<", vd.ReplayAttackerDesc.Value); // the member's level
            BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES) == times - 1, "a challenge time spent");
            mGame.Close(result);
            BootedGame.StepUntil(() => UnityEngine.GameObject.Find("CampaignMapPanel") != null
                && service.GetLevels(level.ItemID).CurrentBlood == blood - taken, "the level's blood left on the map");
            if (vd.IsAtkWin.Value)
            {
                Assert.Equal(GameLevelsState.PASS, service.GetLevels(level.ItemID).State);
                long silver = res.GetResourceNum(ResourcesType.SILVER);
                Assert.StartsWith("clicked", Commands.Run("click " + item));
                BootedGame.StepUntil(() => service.GetLevels(level.ItemID).GainAward, "the award taken");
                BootedGame.StepUntil(() => res.GetResourceNum(ResourcesType.SILVER) == silver + 1000, "its silver");
            }
            mGame.CloseBackHome(map, campaign, legion);
        }
    }
}
