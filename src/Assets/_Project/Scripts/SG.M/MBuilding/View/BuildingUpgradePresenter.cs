/*
 * Presenter for the building upgrade panel. It exposes its injected view data and current building
 * to the base class through overrides, and on load picks list or single mode before calling
 * UpdateBuilding.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingUpgradePresenter : BasicBuildingPresenter
    {
        [Inject]
        BuildingUpgradeViewData mBuildingUpgradeViewData;

        Building mCurrBuilding;

        protected override BuildingUpgradeViewData ViewData
        {
            get { return mBuildingUpgradeViewData; }
        }

        protected override Building CurrBuilding
        {
            get { return mCurrBuilding; }
        }

        public override void OnViewLoad(object[] args)
        {
            // args[0] must be a Building and args[1] a bool; the two mode flags are always
            // opposite.
            mCurrBuilding = (Building)args[0];
            var upgrade = (bool)args[1];
            mBuildingUpgradeViewData.IsMoreUpgrade.Value = upgrade;
            mBuildingUpgradeViewData.IsSingleUpgrade.Value = !upgrade;

            UpdateBuilding();
        }
    }
}
