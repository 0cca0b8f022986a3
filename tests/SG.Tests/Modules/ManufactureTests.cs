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

        // A tap on the manufacturer in the city (the WORLD view the start opens) opens MANUFACTURE on its produce tab.
        [Fact]
        public void TappingTheManufacturerOpensManufacture()
        {
            int id = mGame.Click("Building_MANUFACTURER(Clone)/Building", "MANUFATURE");
            Assert.Equal("Manufacture title", Commands.FindActive("curtainpanel/Title").GetComponent<Text>().text);
            Assert.NotNull(Commands.FindActive("ManufacturePanel/TabContent1"));
            Assert.Null(Commands.FindActive("ManufacturePanel/TabContent0"));
            mGame.CloseBackHome(id);
        }
    }
}
