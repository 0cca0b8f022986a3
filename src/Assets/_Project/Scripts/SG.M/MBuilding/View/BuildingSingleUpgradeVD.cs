/*
 * Holds everything the single-building upgrade panel shows, and turns a building, its action
 * result and an upgrading flag into button visibility, texts and the cooldown line. Init creates
 * every observable with a default, and reads three button captions and the free text once through
 * GetLan. UpdateUpgradeData rewrites this state on each call. A built building gets its own
 * cooldown and description and a choice between normal and gold upgrade. An unbuilt one gets its
 * type's base description and a build button that can always be clicked.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingSingleUpgradeVD : ViewData
    {
        /// <summary>
        /// The fields are created in Init, not here.
        /// </summary>
        public BuildingSingleUpgradeVD()
        {
        }

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> BuildingName { get; private set; }

        public ObsVal<string> CDInfo { get; private set; }

        public ObsVal<string> DetailInfo { get; private set; }

        public ObsVal<string> UpgradeBtnText { get; private set; }

        public ObsVal<string> MaxLevelDesc { get; private set; }

        public ObsVal<bool> IsShowUpgradeBtn { get; private set; }

        public ObsVal<bool> CanClickUpgrade { get; private set; }

        public ObsVal<bool> IsShowDismantleBtn { get; private set; }

        public ObsVal<bool> IsShowDemand { get; private set; }

        public ObsVal<bool> IsUpgrading { get; private set; }

        public ActionResultViewData ActionResultVD { get; private set; }

        public ProgressBarViewData PBarViewData { get; private set; }

        public ObsVal<Building> Building { get; private set; }

        public ObsVal<string> BuildingIconName { get; private set; }

        public ObsVal<string> GoldUpgradeBtnText { get; private set; }

        public ObsVal<bool> IsShowGoldUpgradeBtn { get; private set; }

        public ObsVal<string> SpeedUpBtnText { get; private set; }

        public ObsVal<string> DismantleBtnText { get; private set; }

        public ObsVal<bool> IsShowCD { get; private set; }

        public ObsVal<bool> ShowFreeText { get; private set; }

        public ObsVal<string> FreeText { get; private set; }

        protected override void Init()
        {
            ItemID = this.NewVal(0);
            
            CDInfo = this.NewVal(string.Empty);
            DetailInfo = this.NewVal(string.Empty);
            UpgradeBtnText = this.NewVal(string.Empty);
            MaxLevelDesc = this.NewVal(string.Empty);
            BuildingName = this.NewVal(string.Empty);
            IsShowDismantleBtn = this.NewVal(false);
            IsShowUpgradeBtn = this.NewVal(false);
            CanClickUpgrade = this.NewVal(false);
            IsShowDemand = this.NewVal(false);
            IsUpgrading = this.NewVal(false);
            ActionResultVD = this.NewData<ActionResultViewData>();
            PBarViewData = this.NewData<ProgressBarViewData>();
            Building = this.NewVal(default(Building));
            BuildingIconName = this.NewVal(string.Empty);
            GoldUpgradeBtnText = this.NewVal(CommonExtensions.GetLan("BUILDING_BUILDINGUPGRADEVIEW_GOLD_UPGRADE"));
            SpeedUpBtnText = this.NewVal(CommonExtensions.GetLan("BUILDING_BUILDINGUPGRADEVIEW_SPEED_UP"));
            DismantleBtnText = this.NewVal(CommonExtensions.GetLan("BUILDING_BUILDINGUPGRADEVIEW_DISMANTLE"));
            IsShowGoldUpgradeBtn = this.NewVal(false);
            IsShowCD = this.NewVal(false);
            ShowFreeText = this.NewVal(false);
            FreeText = this.NewVal(CommonExtensions.GetLan("COMMON_VIP_CLEAR_CD_DESC"));
        }

        /// <summary>
        /// building is dereferenced at once, so a null building throws NullReferenceException.
        /// </summary>
        public void UpdateUpgradeData(Building building, Building expectBuilding, ActionResult result, bool upgraded)
        {
            Building.Value = building;
            ItemID.Value = building.ItemID;
            BuildingIconName.Value = building.TypeModel.ItemID.ToString();
            // Built buildings get the level appended without a space; for example, name "X" at
            // level 2 gives "XLv.2".
            BuildingName.Value = building.Builded ? building.Name + "Lv." + building.Level : building.Name;
            IsShowCD.Value = building.Builded;
            IsShowDemand.Value = !building.IsMaxLevel();
            IsUpgrading.Value = upgraded;

            // While not upgrading, the progress bar is reset to 0 with empty text; while
            // upgrading, it is left as it is.
            if (!upgraded)
            {
                PBarViewData.Update(0, string.Empty);
            }

            // This update happens before the FilterIn calls below.
            ActionResultVD.Update(result);

            if (building.Builded)
            {
                CDInfo.Value = building.BuildCD.FormatTimeSpan(true, "d", "h", "m", "s");
                DetailInfo.Value = building.DetaiDesc;
                UpgradeBtnText.Value = (string)Local.Ins["BUILDING_BUILDINGUPGRADEVIEW_NORMAL_UPGRADE"];
                // Satisfied is read straight after each FilterIn call. CanClickUpgrade therefore
                // reflects the result filtered to BUILDING_LEVEL_GE, and the two upgrade buttons
                // reflect it filtered to COST_DEMAND_GE. Swapping the order would change which
                // demand type each flag sees.
                result.FilterIn(Server.Enum.SGDemandType.BUILDING_LEVEL_GE);
                CanClickUpgrade.Value = result.Satisfied;
                result.FilterIn(Server.Enum.SGDemandType.COST_DEMAND_GE);
                // When not upgrading and below max level, exactly one of the normal and gold
                // buttons shows: Satisfied true shows normal, false shows gold. Upgrading or max
                // level hides both.
                IsShowUpgradeBtn.Value = !upgraded && !building.IsMaxLevel() && result.Satisfied;
                IsShowGoldUpgradeBtn.Value = !upgraded && !building.IsMaxLevel() && !result.Satisfied;
                IsShowDismantleBtn.Value = building.TypeModel.Dismantle && !upgraded;
            }
            else
            {
                // Unbuilt buildings skip the demand filters: the build caption replaces the
                // upgrade caption, and the button is always clickable.
                CDInfo.Value = string.Empty;
                DetailInfo.Value = building.TypeModel.BaseDesc;
                IsShowUpgradeBtn.Value = !building.IsMaxLevel();
                CanClickUpgrade.Value = true;
                IsShowGoldUpgradeBtn.Value = false;
                IsShowDismantleBtn.Value = false;
                UpgradeBtnText.Value = (string)Local.Ins["BUILDING_BUILDINGUPGRADEVIEW_BUILD"];
            }

            // This is non-empty only at max level, where IsShowDemand is also false.
            if (building.IsMaxLevel())
            {
                MaxLevelDesc.Value = (string)Local.Ins["BUILDING_MAX_LEVEL_DESC"];
            }
            else
            {
                MaxLevelDesc.Value = string.Empty;
            }
        }
    }
}
