using System.Linq;
using Assets.Src.SG.M.MAcademe.View;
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
        // (drill needs a level 5 academy; the new player's is level 1).
        [Fact]
        public void TheTechnologyTabListsTheServersSciences()
        {
            int id = mGame.Click("AcademeEntry", "ACADEME");
            AcademeViewData data = mGame.ViewDataOf<AcademeViewData>(id);
            mGame.ViewDataOf<AcademePresenter>(id).SelectTab(1);
            BootedGame.StepUntil(() => data.TechList.DataList.Count == 3, "the sciences listed");
            Assert.Equal(new[] { true, true, false }, data.TechList.DataList.Select(t => t.CanUpgrade.Value).ToArray());
            Assert.Equal("SCI$drill", mGame.Get<ItemService>().ItemIDToAlias((int)data.TechList.DataList[2].ItemID.Value));
            mGame.Close(id);
        }
    }
}
