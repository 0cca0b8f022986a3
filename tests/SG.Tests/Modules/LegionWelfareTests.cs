using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionTech;
using Assets.Src.SG.M.MLegionWelfare.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using Player;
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
        // contributions and its award, from the item model LWO$welfare). Contributions to a tech pay for it: GainBtn
        // takes it, once a day: the silver rises by its award and it shows taken.
        [Fact]
        public void AMemberTakesTheDailyWelfareForItsContributions()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.Opened.Remove("LEGION_WELFARE");
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(2);
            int id = mGame.WaitEntered("LEGION_WELFARE");
            DailyWelfareViewData daily = mGame.ViewDataOf<LegionWelfareViewData>(id).DaliyWelfare;
            BootedGame.StepUntil(() => (string)daily.Level == "Legion level1" && (bool)daily.ShowGain, "the legion's welfare to take");
            Assert.Equal("Legion cost10", (string)daily.Cost);
            Assert.Equal(1, daily.Award.Count);
            if (!(bool)daily.CanGain)
            {
                mGame.Get<LegionTechService>().Contribute(LegionTechTests.LEGION_LEVEL_TECH, TechContributeType.SYCEE);
                BootedGame.StepUntil(() => (bool)daily.CanGain, "the contributions for it");
            }
            ResourcesService resources = mGame.Get<ResourcesService>();
            long silver = resources.GetResourceNum(ResourcesType.SILVER);
            Commands.Run("click GainBtn");
            BootedGame.StepUntil(() => (bool)daily.ShowGained, "the welfare taken");
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SILVER) == silver + 1000, "its silver");
            mGame.CloseBackHome(id, legion);
        }
    }
}
