using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.View.Power;
using Player;
using UnityEngine;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class PowerTests
    {
        // The manufacturer (BUI$manufacturer), built at the start; the stand-in server counts 100 power a building level.
        private const int MANUFACTURER = 1071000012;

        private readonly GameAtHome mGame;

        public PowerTests(GameAtHome game)
        {
            mGame = game;
        }

        // BUILDING_UPGRADE's UpgradeBtn upgrades the building; the server pushes the finished upgrade, the client asks
        // for the power again and POWER shows the rise, rolls its digits and closes itself.
        [Fact]
        public void AFinishedUpgradeShowsThePowerRise()
        {
            Building building = mGame.Get<BuildingService>().GetBuilding(MANUFACTURER);
            int level = building.Level;
            long before = PowerStore.Ins.Power;
            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
            int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");

            mGame.Opened.Remove("POWER");
            Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
            mGame.SpeedUpBuilding(building);
            int power = mGame.WaitEntered("POWER");
            Assert.Equal(level + 1, building.Level);
            Assert.Equal(before + 100, PowerStore.Ins.Power);
            Assert.Equal("+100".FormatColor(Color.green), (string)mGame.ViewDataOf<PowerViewData>(power).Alter);

            mGame.WaitClosed(power);
            mGame.CloseBackHome(upgrade);
        }
    }
}
