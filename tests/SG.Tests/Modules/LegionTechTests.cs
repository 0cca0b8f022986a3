using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionTech;
using Assets.Src.SG.M.MLegionTech.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.Server.Enum;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class LegionTechTests
    {
        // The legion level tech (item model LTE$legion_level): the legion's level is its level.
        internal const int LEGION_LEVEL_TECH = 1066000001;

        private readonly GameAtHome mGame;

        public LegionTechTests(GameAtHome game)
        {
            mGame = game;
        }

        // LEGION's tech function opens LEGION_TECH, listing the legion's techs at the levels the server keeps; a tech
        // opens LEGION_TECH_INFO, where contributing gold adds to the tech's exp and to the legion's constructions.
        [Fact]
        public void ContributingToATechRaisesItsExpAndTheLegionsConstructions()
        {
            int legion = LegionTests.InLegion(mGame);
            mGame.Opened.Remove("LEGION_TECH");
            bool fetched = false; // the techs of the legion the player is in now (an earlier test's legion may have had others)
            mGame.Get<LegionTechEventGroup>().onLegionTechChanged.AddHandler(() => fetched = true, 0, true);
            mGame.ViewDataOf<LegionPresenter>(legion).OpenFunc(0);
            int techView = mGame.WaitEntered("LEGION_TECH");
            LegionTechViewData techs = mGame.ViewDataOf<LegionTechViewData>(techView);
            BootedGame.StepUntil(() => fetched, "the techs fetched");
            BootedGame.StepUntil(() => techs.TechItemList.ToList(t => (string)t.Name).Contains("军团等级（Lv.1）"), "the techs of the server");
            Assert.Equal(3, techs.TechItemList.Count);

            LegionTechService service = mGame.Get<LegionTechService>();
            long exp = service.GetTech(LEGION_LEVEL_TECH).Exp;
            long constructions = service.Constructions;
            mGame.Opened.Remove("LEGION_TECH_INFO");
            mGame.ViewDataOf<LegionTechPresenter>(techView).CheckTech(LEGION_LEVEL_TECH);
            int infoView = mGame.WaitEntered("LEGION_TECH_INFO");
            LegionTechInfoViewData info = mGame.ViewDataOf<LegionTechInfoViewData>(infoView);
            Assert.Equal(exp + "/100", (string)info.Tech.ExpBar.Desc);

            ResourcesService resources = mGame.Get<ResourcesService>();
            long gold = resources.GetResourceNum(ResourcesType.GOLD);
            long contributions = resources.GetResourceNum(ResourcesType.CONTRIBUTIONS);
            mGame.ViewDataOf<LegionTechInfoPresenter>(infoView).Contribute(TechContributeType.GOLD);
            BootedGame.StepUntil(() => (string)info.Tech.ExpBar.Desc == (exp + 10) + "/100", "the tech's new exp");
            // the model's cost of a first gold contribution, and the member's contributions it gives
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.GOLD) == gold - 1000
                && resources.GetResourceNum(ResourcesType.CONTRIBUTIONS) == contributions + 10, "the gold paid");
            Assert.Equal(constructions + 10, service.Constructions);
            Assert.Equal(1, service.GetContributeNum(TechContributeType.GOLD));
            mGame.CloseBackHome(infoView, techView, legion);
        }
    }
}
