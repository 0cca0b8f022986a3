/*
 * Observable state for one demand row. Init creates each value with an empty or false default.
 * Update converts a DemandResult into display data: a name, current and expected amounts as
 * colored strings, satisfaction flags, whether buying or opening a building applies, the resource
 * model and the icon's item ID.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Demand
{
    class DemandResultViewData : ViewData
    {
        public DemandResultViewData() : base()
        {
        }

        protected override void Init()
        {
            // Every property stays null until this runs, so Update may only be called afterwards.
            Name = this.NewVal<string>(string.Empty);
            CurrValue = this.NewVal<long>(0);
            DemandType = this.NewVal<int>(0);
            ExpectValue = this.NewVal<long>(0);
            CurrStr = this.NewVal<string>(string.Empty);
            ExpectStr = this.NewVal<string>(string.Empty);

            Satisfied = this.NewVal<bool>(false);
            Unsatisfied = this.NewVal<bool>(false);
            CanBuy = this.NewVal(false);

            BuildingSatisfied = this.NewVal<bool>(false);

            ResModel = this.NewVal<ResourcesModel>(null);

            ItemGrid = this.NewData<ItemGridViewData>();
        }

        public ObsVal<string> Name { get; private set; }
        public ObsVal<long> CurrValue { get; private set; }
        public ObsVal<int> DemandType { get; private set; }
        public ObsVal<long> ExpectValue { get; private set; }
        public ObsVal<bool> Satisfied { get; private set; }
        public ObsVal<bool> Unsatisfied{ get; private set;}
        public ObsVal<string> CurrStr { get; private set; }
        public ObsVal<string> ExpectStr { get; private set; }
        public ObsVal<bool> CanBuy { get; private set; }

        public ObsVal<bool> BuildingSatisfied { get; private set; }

        public ObsVal<ResourcesModel> ResModel { get; private set; }

        public ItemGridViewData ItemGrid { get; private set; }




        public void Update(DemandResult result)
        {
            // A concrete item's own name wins over the demanded model's name.
            if (result.Item.IsNotNull())
            {
                Name.Value = result.Item.Name;
            }
            else
            {
                Name.Value = result.Model.Name;
            }


            CurrValue.Value = result.CurrValue;
            DemandType.Value = (int)result.DemandType;
            ExpectValue.Value = result.TotalExpectValue;

            Satisfied.Value = result.Satisfied;
            Unsatisfied.Value = !result.Satisfied;


            // Soldier and goods demands show plain counts, such as 3 and 10; other types are
            // formatted by GetDemandStr according to the demand type.
            if (result.Model.ItemType == SGItemType.SOLDIER || result.Model.ItemType == SGItemType.GOODS)
            {
                CurrStr.Value = result.CurrValue.ToString();
                ExpectStr.Value = result.TotalExpectValue.ToString();
            }
            else
            {
                CurrStr.Value = SGDemandTypes.GetDemandStr(result.DemandType, result.CurrValue);
                ExpectStr.Value = SGDemandTypes.GetDemandStr(result.DemandType, result.TotalExpectValue);
            }

            // The current value is always green. The name and expected value turn green when
            // satisfied and red otherwise, so an unmet demand shows a green current value beside a
            // red target.
            CurrStr.Value = CurrStr.Value.FormatGreen();

            if (Satisfied)
            {
                Name.Value = Name.Value.FormatGreen();
                ExpectStr.Value = ExpectStr.Value.FormatGreen();
            }
            else
            {
                Name.Value = Name.Value.FormatRed();
                ExpectStr.Value = ExpectStr.Value.FormatRed();
            }

            // Buying is offered only for demand types that allow it and only while the demand is
            // unmet; an unmet BUILDING_LEVEL_GE demand sets BuildingSatisfied instead.
            CanBuy.Value = SGDemandTypes.CanBuy(result.DemandType) && !result.Satisfied;

            BuildingSatisfied.Value = result.DemandType == SGDemandType.BUILDING_LEVEL_GE && !result.Satisfied;

            // ResModel is set only for resource demands and otherwise keeps whatever value it
            // already had.
            if (result.Model.ItemType == SGItemType.RESOURCES)
            {
                ResModel.Value = (ResourcesModel)result.Model;
            }

            // For a building item the icon uses its type model's ItemID, and every other case uses
            // the demanded model's ItemID; the background is always orange.
            if (result.Item.IsNotNull() && result.Item.ItemType == SGItemType.BUILDING)
            {
                var b = (Building)result.Item;
                ItemGrid.SetItemID(b.TypeModel.ItemID);
            }
            else
            {
                ItemGrid.SetItemID(result.Model.ItemID);
            }

            ItemGrid.SetBgNameByQuality(Quality.ORANGE);
        }
    }
}
