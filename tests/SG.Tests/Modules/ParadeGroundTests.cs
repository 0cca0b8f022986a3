using System.Linq;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.Server.Enum;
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

        // Entering the parade ground (what a click on it in the city calls) opens PARADE_GROUND on its building tab with its level.
        [Fact]
        public void EnteringTheParadeGroundOpensIt()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            mGame.Opened.Remove("PARADE_GROUND");
            bs.Entry(bs.GetBuildedBuildings(BuildingType.PARADE_GROUND).Single().ItemID);
            int id = mGame.WaitEntered("PARADE_GROUND");
            Assert.Equal("校场Lv.1", Commands.FindActive("ParadeGroundPanel/TabContent0/BuildingUpgradePanel(Clone)/SingleUpgradeContainer/NameText").GetComponent<Text>().text);
            mGame.CloseBackHome(id);
        }
    }
}
