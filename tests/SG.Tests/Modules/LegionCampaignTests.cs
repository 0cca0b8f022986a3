using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionCampaign.View;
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
        // to a level-1 legion with its levels still to pass, the second locked until the legion's level 2.
        [Fact]
        public void LegionCampaignListsTheChaptersOpenToTheLegionsLevel()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.Opened.Remove("LEGION_CAMPAIGN");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(3);
            int id = mGame.WaitEntered("LEGION_CAMPAIGN");
            LegionCampaignViewData campaign = mGame.ViewDataOf<LegionCampaignViewData>(id);
            BootedGame.StepUntil(() => campaign.LevelItemList.Count == 2
                && campaign.LevelItemList.ToList(c => (string)c.UndoLevel)[0] == "Legioncampaign undo level3/3", "the chapters of the server");
            Assert.Equal("军团成员合力讨伐黄巾余党", campaign.LevelItemList.ToList(c => (string)c.Desc)[0]);
            Assert.Contains("军团2级解锁", campaign.LevelItemList.ToList(c => (string)c.Desc)[1]);
            mGame.CloseBackHome(id, legion);
        }
    }
}
