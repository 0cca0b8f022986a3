using Player;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ParadeGroundTests
    {
        private readonly GameAtHome mGame;

        public ParadeGroundTests(GameAtHome game)
        {
            mGame = game;
        }

        // A tap on the parade ground in the city opens PARADE_GROUND on its building tab with its level.
        [Fact]
        public void TappingTheParadeGroundOpensIt()
        {
            int id = mGame.Click("Building_PARADE_GROUND(Clone)/Building", "PARADE_GROUND");
            Assert.Equal("校场Lv.1", Commands.FindActive("ParadeGroundPanel/TabContent0/BuildingUpgradePanel(Clone)/SingleUpgradeContainer/NameText").GetComponent<Text>().text);
            mGame.CloseBackHome(id);
        }
    }
}
