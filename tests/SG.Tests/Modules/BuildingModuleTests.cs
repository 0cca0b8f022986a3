using System.Collections.Generic;
using System.Linq;
using Assets.Src.SG.M.MBuilding;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Common;
using FF.Event;
using Player;
using SG.Tests.Common;
using Xunit;

namespace SG.Tests.Modules
{
    [Collection("Home")]
    public class BuildingModuleTests
    {
        private const int IMPERIAL_CITY = 1071000001;
        private const int PARADE_GROUND = 1071000009;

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
            Assert.True(bs.GetBuildedBuildings().Count >= 5);

            // the academy opens at player level 5 (BUI$academy's BUILDING_OPEN_NORMAL): below it entering it only floats
            // why (PlayerUpgradeTests may have brought the player to level 2, where the barracks opens)
            Building academy = bs.GetBuildedBuildings(BuildingType.ACADEMY).Single();
            mGame.Opened.Remove("ACADEME");
            bs.Entry(academy.ItemID);
            int id = mGame.WaitFloat("Building open player level tip: 5/书院");
            Assert.False(mGame.Opened.ContainsKey("ACADEME"));
            mGame.Close(id);
        }

        // An open position (the server sends it without a building type) shows in the city as buildable, nameless; a tap
        // on it opens BUILDING_UPGRADE, telling what the building is for (its type's baseDesc), whose UpgradeBtn builds the position's building type there at level 1 (the view
        // closes) and the city shows it with its name and level.
        [Fact]
        public void TappingAFreePositionBuildsOnIt()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            Building free = bs.GetBuildingList(BuildingState.BUILDABLE).First(b => b.Model.IsResourceBuilding);
            string visual = "Building_" + free.TypeModel.Type + "(Clone)";
            Assert.Null(Commands.FindActive(visual + "/NamePanel(Clone)"));
            int id = mGame.Click(visual + "/Building", "BUILDING_UPGRADE");
            string detail = Commands.FindActive("SingleUpgradeContainer/DetailText").GetComponent<UnityEngine.UI.Text>().text;
            Assert.NotEmpty(detail);
            Assert.Equal(free.TypeModel.BaseDesc, detail);
            Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
            mGame.SpeedUpBuilding(free);
            BootedGame.StepUntil(() => free.Builded, "the building built");
            Assert.Equal(1, free.Level);
            Assert.Equal(free.Model.DefType, free.TypeModel.Type);
            mGame.WaitClosed(id);
            visual = "Building_" + free.TypeModel.Type + "(Clone)";
            BootedGame.StepUntil(() => Commands.FindActive(visual + "/NamePanel(Clone)") != null, "the new building's name shown");
            Assert.Equal("1", Commands.FindActive(visual + "/NamePanel(Clone)/LevelText").GetComponent<UnityEngine.UI.Text>().text);
        }

        // BUILDING_UPGRADE of one building stays open while another building changes state (a free position built).
        [Fact]
        public void TheUpgradeViewStaysOpenWhileAnotherBuildingIsBuilt()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            Building free = bs.GetBuildingList(BuildingState.BUILDABLE).First(b => b.Model.IsResourceBuilding);
            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(bs.GetBuilding(PARADE_GROUND), false);
            int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
            bs.Build(free.ItemID, free.TypeModel.ItemID);
            mGame.SpeedUpBuilding(free);
            BootedGame.StepUntil(() => free.Builded, "the other building built");
            int frames = 0;
            BootedGame.StepUntil(() => ++frames > 30, "30 frames more");
            Assert.True(mGame.Views.CheckViewActive(upgrade));
            mGame.Close(upgrade);
        }

        // An upgrade runs as a task on the server's clock: the building keeps its level while its queue counts down;
        // BUILDING_UPGRADE's UpgradeSpeedUpBtn opens SPEED_UP, whose SpeedUpBtn ends it at once for a sycee a started
        // minute left (the parade ground's upgrade from level L takes L + 1 minutes).
        [Fact]
        public void ARunningUpgradeEndsThroughSPEED_UP()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            Building building = bs.GetBuilding(PARADE_GROUND);
            int level = building.Level;
            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
            int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
            Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
            BootedGame.StepUntil(() => bs.HasUpgradeBuilding(building.ID), "the upgrade running");
            Assert.Equal(level, building.Level);
            mGame.Close(upgrade);

            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
            upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
            int speedUp = mGame.Click("SingleUpgradeContainer/UpgradeSpeedUpBtn", "SPEED_UP");
            ResourcesService resources = mGame.Get<ResourcesService>();
            long sycee = resources.GetResourceNum(ResourcesType.SYCEE);
            Assert.StartsWith("clicked", Commands.Run("click SpeedUpBtn"));
            BootedGame.StepUntil(() => building.Level == level + 1, "the upgrade sped up");
            Assert.Equal(sycee - (level + 1), resources.GetResourceNum(ResourcesType.SYCEE));
            Assert.False(bs.HasUpgradeBuilding(building.ID));
            mGame.WaitClosed(speedUp);
            mGame.Close(upgrade);
        }

        // BUILDING_UPGRADE's GoldUpgradeBtn, confirmed, upgrades the building at once for its syceeUpgradeCostFx (10 sycee
        // a level reached): no queue counts down.
        [Fact]
        public void TheSyceeUpgradeIsDoneAtOnce()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            Building building = bs.GetBuilding(PARADE_GROUND);
            int level = building.Level;
            ResourcesService resources = mGame.Get<ResourcesService>();
            long sycee = resources.GetResourceNum(ResourcesType.SYCEE);
            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
            int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
            int confirm = mGame.Click("BuildingUpgradePanel/GoldUpgradeBtn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => building.Level == level + 1, "the building upgraded");
            Assert.False(bs.HasUpgradeBuilding(building.ID));
            BootedGame.StepUntil(() => resources.GetResourceNum(ResourcesType.SYCEE) == sycee - 10 * (level + 1), "the sycee paid");
            mGame.Close(confirm);
            mGame.Close(upgrade);
        }

        // SPEED_UP lists the speed-up goods (SGO$speed_up_5m); a player holding none buys one with its Operation1Btn
        // (after the confirm box) and uses it at once: five minutes off the running upgrade, which ends it (the parade
        // ground's from level L takes L + 1 minutes) or goes on shorter.
        [Fact]
        public void SpeedUpGoodsBoughtInSpeedUpTakeTheirMinutesOffAnUpgrade()
        {
            mGame.WaitNormalShop();
            BuildingService bs = mGame.Get<BuildingService>();
            Building building = bs.GetBuilding(PARADE_GROUND);
            int level = building.Level;
            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
            int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
            Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
            BootedGame.StepUntil(() => bs.HasUpgradeBuilding(building.ID), "the upgrade running");
            mGame.Close(upgrade);

            mGame.Opened.Remove("BUILDING_UPGRADE");
            mGame.Get<SGViewFacade>().OpenBuildingUgrade(building, false);
            upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
            long remain = bs.GetBuildingBuildQueue(building.ID).TimeTrigger.TotalRemain;
            int speedUp = mGame.Click("SingleUpgradeContainer/UpgradeSpeedUpBtn", "SPEED_UP");
            Assert.Contains("\"加速5分钟\"", Commands.Tree());
            long gold = mGame.Get<ResourcesService>().GetResourceNum(ResourcesType.GOLD);
            int box = mGame.Click("ItemTemplate/Operation1Btn", "NORMAL_CONFIRM_BOX");
            Assert.StartsWith("clicked", Commands.Run("click SureBtn"));
            BootedGame.StepUntil(() => building.Level == level + 1
                || bs.GetBuildingBuildQueue(building.ID).TimeTrigger.TotalRemain < remain - 4 * 60000, "five minutes off");
            Assert.Equal(gold - 5, mGame.Get<ResourcesService>().GetResourceNum(ResourcesType.GOLD));
            mGame.WaitClosed(speedUp);
            if (building.Level == level)
            {
                mGame.SpeedUpBuilding(building);
                BootedGame.StepUntil(() => building.Level == level + 1, "the upgrade ended");
            }
            mGame.Close(box);
            mGame.CloseBackHome(upgrade);
        }

        // A resource building position that an imperial city upgrade opens (BUI$silver_mine at level 3, BUI$mint at 4)
        // shows HOME's new buildable building tip; its GOTO button focuses the city on the position and hides the tip.
        [Fact]
        public void AnOpenedPositionShowsTheBuildableTipWhoseGotoFocusesIt()
        {
            BuildingService bs = mGame.Get<BuildingService>();
            Building next = bs.GetBuildingList(BuildingState.NONE).FirstOrDefault(b => b.Model.IsResourceBuilding);
            Assert.NotNull(next);
            Building imperialCity = bs.GetBuilding(IMPERIAL_CITY);
            HashSet<int> before = new HashSet<int>(mGame.Opened.Values);
            // a tip an earlier test's upgrade left (a position it opened) is dismissed first
            if (Commands.FindActive("HomePanel/NewBuildableBuildingTip") != null)
            {
                Assert.StartsWith("clicked", Commands.Run("click BuildableBuildingKnowBtn"));
            }
            while (next.State == BuildingState.NONE && imperialCity.Level < imperialCity.MaxLevel)
            {
                int level = imperialCity.Level;
                mGame.Opened.Remove("BUILDING_UPGRADE");
                mGame.Get<SGViewFacade>().OpenBuildingUgrade(imperialCity, false);
                int upgrade = mGame.WaitEntered("BUILDING_UPGRADE");
                Assert.StartsWith("clicked", Commands.Run("click BuildingUpgradePanel/UpgradeBtn"));
                mGame.SpeedUpBuilding(imperialCity);
                BootedGame.StepUntil(() => imperialCity.Level == level + 1, "the imperial city upgraded");
                mGame.WaitClosed(upgrade);
            }
            Assert.Equal(BuildingState.BUILDABLE, next.State);
            BootedGame.StepUntil(() => Commands.FindActive("HomePanel/NewBuildableBuildingTip") != null, "the buildable tip");

            Pos? focused = null;
            Handler<WorldService, WorldState, Pos> onFocus = (ws, state, pos) => focused = pos;
            EventHelper.Ins.Get<WorldEventGroup>().onAbsoluteFocus.AddHandler(onFocus);
            Assert.StartsWith("clicked", Commands.Run("click BuildableBuildingGOTOBtn"));
            EventHelper.Ins.Get<WorldEventGroup>().onAbsoluteFocus.RemoveHandler(onFocus);
            // the first position the upgrades opened (one upgrade may open more than `next`)
            Assert.Contains(bs.GetBuildingList(BuildingState.BUILDABLE), b => b.Model.IsResourceBuilding && b.Model.Pos.Equals(focused));
            Assert.Null(Commands.FindActive("HomePanel/NewBuildableBuildingTip"));

            // what the upgrades opened over HOME (POWER, PLAYER_UPGRADE_CONTENT) closed
            foreach (int id in mGame.Opened.Values.Where(id => !before.Contains(id)).ToList())
            {
                mGame.Close(id);
            }
        }
    }
}
