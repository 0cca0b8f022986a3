/*
 * View data for one producible item in a production list. Update fills the item ID, owned-count
 * text and icon name, stores the ActionResult, and sets whether production is satisfied. The
 * description normally shows the produce time or a text from the caller. Failed player-level or
 * building-level demands replace it with red requirement text.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
using SLua;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Produce.Domain;
using Assets.Src.Core.Common;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class ProductionItemViewData : ViewData
    {
        public ObsVal<int> ItemID
        {
            get;
            private set;
        }

        public ObsVal<string> Name
        {
            get;
            private set;
        }

        public ObsVal<string> OwnNum
        {
            get;
            private set;
        }

        public ObsVal<string> Desc
        {
            get;private set;
        }

        public ObsVal<bool> IsSatifyProduce
        {
            get;private set;
        }

        public ObsVal<ActionResult> ActionResult
        {
            get;
            private set;
        }

        public ItemGridViewData IconViewData
        {
            get;
            private set;
        }

        public ObsVal<string> IconName
        {
            get;
            private set;
        }

        protected override void Init()
        {
            this.ItemID = NewVal(0);
            this.Name = NewVal(string.Empty);
            this.OwnNum = NewVal(string.Empty);
            this.Desc = NewVal(string.Empty);
            this.IsSatifyProduce = NewVal(false);
            this.ActionResult = NewVal<ActionResult>(null);
            this.IconViewData = NewData<ItemGridViewData>();
            this.IconName = NewVal(string.Empty);
        }

        public void Update(ProductItem product, ActionResult result, long number, string buildingName, string timeStr = "")
        {
            ItemID.Value = product.ItemID;
            // The localized owned-count template is filled with number, the count passed by the
            // caller.
            OwnNum.Value = string.Format((string)Local.Ins["BARRACKS_OWN_NUM"], number);
            IconName.Value = product.ItemID.ToString();
            ActionResult.Value = result;
            // The filter call runs before Satisfied is read, so IsSatifyProduce reflects the
            // result after filtering with COST_DEMAND_GE. result must be non-null. The same object
            // is also the one stored in ActionResult.
            result.FilterNotIn(SGDemandType.COST_DEMAND_GE);
            IsSatifyProduce.Value = result.Satisfied;

            var playerLevelResult = result.GetDemandResult(SGDemandType.PLAYER_LEVEL_GE);
            var buildingLevelResult = result.GetDemandResult(SGDemandType.BUILDING_LEVEL_GE);
            // The default description is the produce time in white. A non-blank timeStr replaces
            // it as given, with no added color.
            var timeDesc = product.ProduceTime.FormatTimeSpan().FormatColor(UnityEngine.Color.white);
            if (timeStr.IsNotBlank())
            {
                timeDesc = timeStr;
            }

            // A failed player level takes precedence. For example, if a player level of 10 and a
            // building level of 5 both fail, the text is the player-level text for 10, a comma,
            // and the building-level text for the building name and 5, all in red. If only the
            // building level fails, only its text is shown in red; if neither fails, the time text
            // stays.
            if (playerLevelResult.IsNotNull() && !playerLevelResult.Satisfied)
            {
                timeDesc = GetPlayerLevelResultDesc(playerLevelResult);
                if (buildingLevelResult.IsNotNull() && !buildingLevelResult.Satisfied)
                {
                    timeDesc = timeDesc + "," + GetBuildingLevelResultDesc(buildingLevelResult, buildingName);
                }
                timeDesc = timeDesc.FormatRed();
            }
            else if (buildingLevelResult.IsNotNull() && !buildingLevelResult.Satisfied)
            {
                timeDesc = GetBuildingLevelResultDesc(buildingLevelResult, buildingName).FormatRed();
            }
           
            Desc.Value = timeDesc;
        }

        private string GetPlayerLevelResultDesc(DemandResult result) 
        {
            // The localized player-level template is filled with the demand's TotalExpectValue.
            return ((string)Local.Ins["BARRACKS_DEMAND_PLAYER_LV"]).Formatx(result.TotalExpectValue);
        }

        private string GetBuildingLevelResultDesc(DemandResult result, string buildingName) {
            // This template takes the building name as its first argument and the demand's
            // TotalExpectValue as its second.
            var descFormatStr = (string)Local.Ins["BARRACKS_DEMAND_BUILDING_LV"];
            return descFormatStr.Formatx(buildingName, result.TotalExpectValue);
        }

    }
}
