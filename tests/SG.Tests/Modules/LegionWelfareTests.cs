using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionWelfare.View;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class LegionWelfareTests
    {
        private readonly GameAtHome mGame;

        public LegionWelfareTests(GameAtHome game)
        {
            mGame = game;
        }

        // LEGION's welfare function opens LEGION_WELFARE: the daily welfare of the legion's level (its cost in
        // contributions and its award, from the item model LWO$welfare), which a player without contributions can't gain.
        [Fact]
        public void LegionWelfareShowsTheDailyWelfareOfTheLegionsLevel()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.Opened.Remove("LEGION_WELFARE");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(2);
            int id = mGame.WaitEntered("LEGION_WELFARE");
            DailyWelfareViewData daily = mGame.ViewDataOf<LegionWelfareViewData>(id).DaliyWelfare;
            BootedGame.StepUntil(() => (string)daily.Level == "Legion level1", "the legion's welfare");
            Assert.Equal("Legion cost10", (string)daily.Cost);
            Assert.Equal(1, daily.Award.Count);
            Assert.False((bool)daily.CanGain);
            mGame.CloseBackHome(id, legion);
        }
    }
}
