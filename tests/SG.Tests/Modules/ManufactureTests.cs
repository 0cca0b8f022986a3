using System.Linq;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.Server.Enum;
using Player;
using UnityEngine.UI;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class ManufactureTests
    {
        private readonly GameAtHome mGame;

        public ManufactureTests(GameAtHome game)
        {
            mGame = game;
        }

        // Entering the manufacturer (what a click on it in the city calls) opens MANUFACTURE on its produce tab.
        [Fact]
        public void EnteringTheManufacturerOpensManufacture()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            mGame.Opened.Remove("MANUFATURE");
            bs.Entry(bs.GetBuildedBuildings(BuildingType.MANUFACTURER).Single().ItemID);
            int id = mGame.WaitEntered("MANUFATURE");
            Assert.Equal("Manufacture title", Commands.FindActive("curtainpanel/Title").GetComponent<Text>().text);
            Assert.NotNull(Commands.FindActive("ManufacturePanel/TabContent1"));
            Assert.Null(Commands.FindActive("ManufacturePanel/TabContent0"));
            mGame.CloseBackHome(id);
        }
    }
}
