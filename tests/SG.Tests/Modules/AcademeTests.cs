using System.Linq;
using Assets.Src.SG.M.MAcademe;
using Assets.Src.SG.M.MAcademe.Domain;
using Assets.Src.SG.M.MAcademe.View;
using Assets.Src.SG.M.MProduction;
using Assets.Src.SG.Server.Enum;
using Player;
using Assets.Src.SG.System;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class AcademeTests
    {
        private readonly GameAtHome mGame;

        public AcademeTests(GameAtHome game)
        {
            mGame = game;
        }

        // HOME's AcademeEntry opens ACADEME on the academy; its technology tab (AcademePresenter.SelectTab, what the tab
        // calls) lists the sciences the server has for the player, those whose next level the player can research first
        // (drill needs a level 5 academy; the new player's is level 1); a row's UpgradeButton researches its science.
        [Fact]
        public void TheTechnologyTabListsTheServersSciences()
        {
            if (Commands.FindActive("AcademeEntry") == null) // the build queue hidden (HOME hides it as another view opens)
            {
                Commands.Run("click ShowQueueBtn");
                BootedGame.StepUntil(() => Commands.FindActive("AcademeEntry") != null, "the build queue shown");
            }
            int id = mGame.Click("AcademeEntry", "ACADEME");
            AcademeViewData data = mGame.ViewDataOf<AcademeViewData>(id);
            mGame.ViewDataOf<AcademePresenter>(id).SelectTab(1);
            BootedGame.StepUntil(() => data.TechList.DataList.Count == 3, "the sciences listed");
            Assert.Equal(new[] { true, true, false }, data.TechList.DataList.Select(t => t.CanUpgrade.Value).ToArray());
            Assert.Equal("SCI$drill", mGame.Get<ItemService>().ItemIDToAlias((int)data.TechList.DataList[2].ItemID.Value));

            // the first row's UpgradeButton (#2: #1 is the panel's own) researches its next level as a task on the
            // academy's producer (farming's level 1 takes a minute and 100 wood); its QuickButton opens SPEED_UP, whose
            // SpeedUpBtn ends it for a sycee
            const int ACADEMY_PRODUCER = 1111000001;
            AcademeTechnology first = mGame.Get<AcademeService>().GetTech((int)data.TechList.DataList[0].ItemID.Value);
            int level = first.Level;
            ProductionService production = mGame.Get<ProductionService>();
            Assert.StartsWith("clicked", Commands.Run("click UpgradeButton#2"));
            BootedGame.StepUntil(() => production.CheckInProduction(ACADEMY_PRODUCER), "the research running");
            Assert.Equal(level, first.Level);
            BootedGame.StepUntil(() => Commands.FindActive("QuickButton#2") != null, "the row's speed-up shown");
            int speedUp = mGame.Click("QuickButton#2", "SPEED_UP");
            Assert.StartsWith("clicked", Commands.Run("click SpeedUpBtn"));
            BootedGame.StepUntil(() => mGame.Get<AcademeService>().GetTech(first.ItemID).Level == level + 1, "the science researched");
            Assert.False(production.CheckInProduction(ACADEMY_PRODUCER));
            mGame.Close(speedUp);
            mGame.Close(id);
        }
    }
}
