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

            // the barracks opens at player level 2 (BUI$barracks' BUILDING_OPEN_NORMAL): at level 1 entering it only floats why
            mGame.Opened.Remove("BARRACKS");
            bs.Entry(barracks.ItemID);
            int id = mGame.WaitFloat("Building open player level tip: 2/兵营");
            Assert.False(mGame.Opened.ContainsKey("BARRACKS"));
            mGame.Close(id);
        }
    }
}
