using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MPlayer.View;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class PlayerUpgradeTests
    {
        // The manufacturer (BUI$manufacturer), built at the start (PowerTests upgrades it too: only its rise counts).
        private const int MANUFACTURER = 1071000012;

        private readonly GameAtHome mGame;

        public PlayerUpgradeTests(GameAtHome game)
        {
            mGame = game;
        }

        // Each finished building upgrade (BUILDING_UPGRADE's UpgradeBtn; the view closes once the upgrade is sent) gives
        // the player exp, which the server pushes; once the exp reaches the next level the server pushes the level-up
        // and PLAYER_UPGRADE_CONTENT shows what the old and the new level bring.
        [Fact]
        public void UpgradesGiveExpUntilTheLevelUpShowsItsContent()
        {
            PlayerService players = mGame.Get<PlayerService>();
            int oldLevel = players.Player.Level;
            Building building = mGame.Get<BuildingService>().GetBuilding(MANUFACTURER);
            mGame.Opened.Remove("PLAYER_UPGRADE_CONTENT");
            for (int i = 0; i < 10 && players.Player.Level == oldLevel; i++)
            {
                int level = building.Level;
                mGame.Opened.Remove("BUILDING_UPGRADE");
                mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
                int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
                mGame.Opened.Remove("POWER");
                Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
                mGame.SpeedUpBuilding(building);
                // the upgrade raises the power too: POWER shows it (and stays, see PowerTests)
                BootedGame.StepUntil(() => building.Level == level + 1 && mGame.Opened.ContainsKey("POWER"), "the upgrade");
                mGame.Close(mGame.Opened["POWER"]);
                mGame.Close(upgrade);
            }
            Assert.Equal(oldLevel + 1, players.Player.Level);

            int content = mGame.WaitEntered("PLAYER_UPGRADE_CONTENT");
            PlayerUpgradeContentViewData vd = mGame.ViewDataOf<PlayerUpgradeContentViewData>(content);
            Assert.Equal("Player upgrade level desc: " + oldLevel, (string)vd.OldLevel);
            Assert.Equal("Player upgrade level desc: " + (oldLevel + 1), (string)vd.NewLevel);
            Assert.StartsWith("clicked", Commands.Run("click ClickBg"));
            mGame.WaitClosed(content);
        }
    }
}
