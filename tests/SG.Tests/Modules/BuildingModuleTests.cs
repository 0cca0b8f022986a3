using System.Linq;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.Server.Enum;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class BuildingModuleTests
    {
        private readonly GameAtHome mGame;

        public BuildingModuleTests(GameAtHome game)
        {
            mGame = game;
        }

        [Fact]
        public void TheServersBuildingsAreBuiltAndAClosedOneTellsWhy()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            Building barracks = bs.GetBuildedBuildings(BuildingType.BARRACKS).Single();
            Assert.Equal(1071000008, barracks.ItemID);
            Assert.Equal(1, barracks.Level);
            Assert.Equal(5, bs.GetBuildedBuildings().Count);

            // the academy opens at player level 5 (BUI$academy's BUILDING_OPEN_NORMAL): below it entering it only floats
            // why (PlayerUpgradeTests may have brought the player to level 2, where the barracks opens)
            Building academy = bs.GetBuildedBuildings(BuildingType.ACADEMY).Single();
            mGame.Opened.Remove("ACADEME");
            bs.Entry(academy.ItemID);
            int id = mGame.WaitFloat("Building open player level tip: 5/书院");
            Assert.False(mGame.Opened.ContainsKey("ACADEME"));
            mGame.Close(id);
        }
    }
}
