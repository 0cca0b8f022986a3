/*
 * Holds the observable display state of one world-map building and copies it from a Building
 * domain object. Init creates every observable with a neutral default (zero, empty text, NONE,
 * origin position). Update then overwrites most of them from the building, its Model and its
 * TypeModel, so a bound view refreshes by calling Update whenever the building changes.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using UnityEngine;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using FF.Worker;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MWorld.Domain;

namespace Assets.Src.SG.M.MWorld
{
    class BuildingViewData : ViewData
    {
        #region implement

        protected override void Init()
        {
            // These defaults are what a view shows before the first Update; IsShowLevel starts
            // true, unlike the other flags.
            ItemID = NewVal(0);
            Name = NewVal(string.Empty);
            Level = NewVal(0);
            Type = NewVal(BuildingType.NONE);
            Position = NewVal(new Vector2());
            IsShowSubgrade = NewVal(false);
            Translucence = NewVal(false);
            IsShowLevel = NewVal(true);
            IsShowName = NewVal(false);
            IsInUpgradeCD = NewVal(false);
            // UpgradeCDPBarVD is nested view data rather than a single value; Update does not
            // write it, and it does not write IsInUpgradeCD, ShowStatus or StatusType either.
            UpgradeCDPBarVD = NewData<ProgressBarViewData>();
            State = NewVal(BuildingState.NONE);
            ShowStatus = NewVal(false);
            StatusType = NewVal(string.Empty);
            ShowInfo = NewVal(string.Empty);
        }

        #endregion

        #region property

        public ObsVal<int> ItemID { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<int> Level { get; private set; }

        public ObsVal<BuildingType> Type { get; private set; }

        public ObsVal<Vector2> Position { get; private set; }

        public ObsVal<bool> IsShowSubgrade { get; private set; }

        public ObsVal<bool> Translucence { get; private set; }

        public ObsVal<bool> IsShowLevel { get; private set; }

        public ObsVal<bool> IsShowName { get; private set; }

        public ObsVal<bool> IsInUpgradeCD { get; private set; }

        public ProgressBarViewData UpgradeCDPBarVD { get; private set; }

        public ObsVal<BuildingState> State { get; private set; }

        public ObsVal<bool> ShowStatus { get; private set; }

        public ObsVal<string> StatusType { get; private set; }

        public ObsVal<string> ShowInfo { get; private set; }

        #endregion

        /// <summary>
        /// Takes the position and buildable flags from building.Model and the type and upgrade flag
        /// from building.TypeModel, so both must be set on the building.
        /// </summary>
        public void Update(Building building)
        {
            var model = building.Model;
            var typeModel = building.TypeModel;
            ItemID.Value = building.ItemID;
            Name.Value = building.Name;
            Level.Value = building.Level;
            Type.Value = typeModel.Type;
            Position.Value = new Vector2(model.PositionX, model.PositionY);
            // Subgrade and translucence need both the model flag and the BUILDABLE state: a
            // BUILDABLE building whose model has ShowSubgradeIfBuildable false still hides the
            // subgrade.
            IsShowSubgrade.Value = model.ShowSubgradeIfBuildable && building.State == BuildingState.BUILDABLE;
            Translucence.Value = model.TranslucenceIfBuildable && building.State == BuildingState.BUILDABLE;
            IsShowLevel.Value = typeModel.CanUpgrade;
            // The name shows only once the state is BUILDED, while level visibility follows
            // whether the type can upgrade, not the state.
            IsShowName.Value = building.State == BuildingState.BUILDED;
            State.Value = building.State;
            ShowInfo.Value = building.ShowInfo;
        }
    }
}
