/*
 * Top-level data for the upgrade panel: the title, the list-mode and single-mode flags, and the
 * nested view data for each mode.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingUpgradeViewData : BasicPanelViewData
    {
        public BuildingMoreUpgradeVD MoreUpgrade { get; private set; }

        public BuildingSingleUpgradeVD SingleUpgrade { get; private set; }

        public ObsVal<bool> IsMoreUpgrade { get; private set; }

        public ObsVal<bool> IsSingleUpgrade { get; private set; }

        protected override void Init()
        {
            // base.Init runs first because Title, which is set just after, comes from the base
            // class.
            base.Init();
            
            Title.Value = string.Empty;
            IsMoreUpgrade = this.NewVal(false);
            IsSingleUpgrade = this.NewVal(true);
            MoreUpgrade = this.NewData<BuildingMoreUpgradeVD>();
            SingleUpgrade = this.NewData<BuildingSingleUpgradeVD>();
        }
    }
}
