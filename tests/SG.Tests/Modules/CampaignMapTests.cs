using Assets.Src.SG.M.MBattle.View;
using Assets.Src.SG.M.MCampaign;
using Assets.Src.SG.M.MCampaign.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Player;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class CampaignMapTests
    {
        private readonly GameAtHome mGame;

        public CampaignMapTests(GameAtHome game)
        {
            mGame = game;
        }

        // The top chapter's map (what a click on its chapter in CAMPAIGN opens) shows its opened levels; the newest one
        // opens CAMPAIGN_MAP_CHALLENGE, whose challenge opens TROOP_NO_ANIME; the strongest form (the player's general
        // and soldiers) fights it on BATTLE up to a won BATTLE_RESULT with silver; the level passes with all its stars,
        // the next level opens and the fight costs the level's energy.
        [Fact]
        public void APlayerFightsTheNewestLevelFromTheMapAndPassesIt()
        {
            CampaignService campaigns = mGame.Get<CampaignService>();
            ResourcesService res = mGame.Get<ResourcesService>();
            CampaignChapter chapter = campaigns.GetTopChapter(CampaignType.NORMAL);
            CampaignLevel level = chapter.GetLastOpenLevel();
            long energy = res.GetResourceNum(ResourcesType.ENERGY);
            long silver = res.GetResourceNum(ResourcesType.SILVER);

            mGame.Opened.Remove("CAMPAIGN_MAP");
            mGame.Get<SGViewFacade>().OpenCampaignMap(chapter.ItemID);
            int map = mGame.WaitEntered("CAMPAIGN_MAP");
            int challenge = mGame.Click("CampaignItem", "CAMPAIGN_MAP_CHALLENGE");
            Assert.Equal(level.Model.Name, mGame.ViewDataOf<Assets.Src.SG.M.MCampaignMap.Challenge.CampaignMapChallengeViewData>(challenge).Title.Value);
            mGame.Click("ChallengeButton", "TROOP_NO_ANIME");
            Assert.StartsWith("clicked", Commands.Run("click MaxPowerBtn"));
            mGame.Opened.Remove("BATTLE_RESULT");
            mGame.Click("BattleBtn", "BATTLE");
            int result = mGame.WaitEntered("BATTLE_RESULT");
            BattleResultViewData vd = mGame.ViewDataOf<BattleResultViewData>(result);
            Assert.True(vd.IsAtkWin.Value);
            Assert.True(vd.ShowAward.Value);

            Assert.True(level.Passed);
            Assert.Equal(3, level.Star);
            Assert.Equal(energy - level.Model.CostResNum, res.GetResourceNum(ResourcesType.ENERGY));
            Assert.True(res.GetResourceNum(ResourcesType.SILVER) > silver);
            CampaignLevel next = chapter.GetLevel(level.ItemID + 1);
            Assert.True(next == null || next.Opened);
            // the result closed, the map shows again: its close button brings HOME back
            mGame.Close(result);
            SG.Tests.Common.BootedGame.StepUntil(() => UnityEngine.GameObject.Find("CampaignMapPanel") != null, "the map shown again");
            Assert.StartsWith("clicked", Commands.Run("click CampaignMapPanel/CloseButton"));
            mGame.WaitClosed(map);
            mGame.CloseBackHome();
        }
    }
}
