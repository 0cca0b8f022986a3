/*
 * Prepares the building info popup. On load it looks up the building stored under a Local key and
 * asks the item service whether the build or upgrade action can be done. It then writes the name,
 * cooldown text, description and action result into the injected view data that the info panel is
 * bound to. A built building is shown from its own state, and an unbuilt one from its type model
 * at level 0.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using FF.IOC.Injection;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingInfoPresenter : Presenter
    {
        [Inject]
        BuildingInfoViewData mBuildingInfoViewData;

        [Inject]
        BuildingService mBuildingService;

        [Inject]
        ItemService mItemService;

        Building mTargetBuilding;

        ActionResult mActionResult;

        public override void OnViewLoaded(object[] args)
        {
            // The id comes from the Local table and is cast to int, and the building is passed to
            // the action check under "imperialCity".
            mTargetBuilding = mBuildingService.GetBuilding((int)Local.Ins["BUILDING_IMPERIAL_CITY_ITMEID"]);

            var argkv = new Dictionary<string, object>();
            argkv["imperialCity"] = mTargetBuilding;
            // args[0] must be a Building, and args[1] must be a BuildingTypeModel when the
            // building is not yet built; other types throw InvalidCastException.
            var expectBuilding = (Building)args[0];
            argkv["building"] = expectBuilding;

            if (expectBuilding.Builded)
            {
                mActionResult = mItemService.TryToDoAction(LocalAction.BUILDING_UPGRADE_NORMAL, expectBuilding.TypeModel, argkv);
                UpdateBuildingInfo(expectBuilding);
            }
            else
            {
                var expectBuildingType = (BuildingTypeModel)args[1];
                mActionResult = mItemService.TryToDoAction(LocalAction.BUILDING_BUILD_NORMAL, expectBuildingType, argkv);
                UpdateBuildingInfo(expectBuildingType, expectBuilding);
            }

            // This runs after either branch, so the result panel always shows the check just made.
            mBuildingInfoViewData.ActionResultVD.Update(mActionResult);
        }

        private void UpdateBuildingInfo(Building currBuilding)
        {
            mBuildingInfoViewData.NameInfo.Value = currBuilding.Name + "  Lv." + currBuilding.Level;
            mBuildingInfoViewData.CDInfo.Value = currBuilding.BuildCD.FormatTimeSpan(true, "d", "h", "m", "s");
            mBuildingInfoViewData.DetailInfo.Value = currBuilding.DetaiDesc;
        }

        private void UpdateBuildingInfo(BuildingTypeModel typeModel, Building building)
        {
            // Unbuilt buildings always show level 0, for example "Name  Lv.0".
            mBuildingInfoViewData.NameInfo.Value = typeModel.Name + "  Lv.0";
            mBuildingInfoViewData.CDInfo.Value = typeModel.CountUpgradeCD(building).FormatTimeSpan(false, "d", "h", "m", "s");
            mBuildingInfoViewData.DetailInfo.Value = typeModel.BaseDesc;
        }

        public void OpenCommonTips(int itemID)
        {
            ViewFacade.OpenCommonTips(itemID, 0);
        }
    }
}
