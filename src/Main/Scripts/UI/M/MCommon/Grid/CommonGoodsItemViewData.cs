/*
 * Row data for a shop goods item, filled from a ShopGoods and the ActionResult of checking its
 * cost. Update sets the item grid, name, description and whether the operation is allowed. It also
 * builds a colored cost string from the cost demand and, for coliseum shops only, fills the
 * icon-and-number widget with the coliseum score cost.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources.Domain;
using FF.Common;

namespace Assets.Src.SG.M.MCommon.Grid
{
    internal class CommonGoodsItemViewData : ViewData
    {
        public ItemGridViewData Goods;

        protected override void Init()
        {
            Name = NewVal(string.Empty);
            Desc = NewVal(string.Empty);
            Cost = NewVal(string.Empty);
            // The operation label defaults to a localized exchange text; Update does not change
            // it.
            OperationInfo = NewVal("LEGION_LEGIONSHOPVIEW_EXCHANGE_BTN".GetLan());
            CanOperation = NewVal(true);
            ShowOperationBtn = NewVal(true);
            Goods = NewData<ItemGridViewData>();
            ItemID = NewVal(0);
            ShowIconAndNum = NewVal(false);
            IconAndNum = NewData<IconAndNumViewData>();
        }

        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ObsVal<string> Cost { get; private set; }
        public ObsVal<bool> ShowOperationBtn { get; private set; }
        public ObsVal<bool> CanOperation { get; private set; }
        public ObsVal<string> OperationInfo { get; private set; }
        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<bool> ShowIconAndNum { get; private set; }

        public IconAndNumViewData IconAndNum { get; private set; }

        public void Update(ShopGoods shopGoods, ActionResult actionResult)
        {
            ItemID.Value = shopGoods.ItemID;
            Goods.SetItemID(shopGoods.GoodsModel.ItemID);
            Goods.SetBgNameByQuality(shopGoods.GoodsModel.Quality);
            Goods.HasRightDesc.Value = false;
            // Only the coliseum shop type shows the icon-and-number widget, and CommonGoodsItem
            // hides the cost text while it shows.
            var isShowShopType = shopGoods.Model.ShopType ==  ShopType.COLISEUM;
            ShowIconAndNum.Value = isShowShopType;
            Desc.Value = string.Empty;

            string nameStr = shopGoods.GoodsModel.Name;
            // With ExtraDesc "X", the name "N" becomes "N[X]", X goes to the grid's right label,
            // and DetailDesc becomes the description. Otherwise the description stays empty and
            // the right label hidden.
            if (shopGoods.GoodsModel.ExtraDesc.IsNotBlank())
            {
                nameStr += "[" + shopGoods.GoodsModel.ExtraDesc + "]";
                Goods.RightDesc.Value = shopGoods.GoodsModel.ExtraDesc;
                Desc.Value = shopGoods.GoodsModel.DetailDesc;
                Goods.HasRightDesc.Value = true;
            }
            Name.Value = nameStr;
            CanOperation.Value = actionResult.Satisfied;

            var demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
            // The cost text is the demand model's name followed by the expected value, green when
            // satisfied and red when not.
            string isEnoughStr = demandResult.Model.Name + demandResult.ExpectValue;
            if (demandResult.Satisfied)
            {
                Cost.Value = isEnoughStr.FormatGreen();
            }
            else
            {
                Cost.Value = isEnoughStr.FormatRed();
            }
            if (ShowIconAndNum)
            {
                // The coliseum score demand is looked up among results filtered to COST_DEMAND_GE,
                // and ClearFilter follows, so the filter lasts only for this lookup. If no such
                // demand exists, the icon fields keep their previous values.
                actionResult.FilterIn(SGDemandType.COST_DEMAND_GE);
                Optional<DemandResult> opt = actionResult.DemandResults.Stream().Filter(demand => demand.Model.ItemType == SGItemType.RESOURCES &&
                    ((ResourcesModel)demand.Model).Type == ResourcesType.COLISEUM_SCORE).GetFirst();
                if (opt.HasValue)
                {
                    IconAndNum.IconName.Value = TextUtil.GetResSpriteName(ResourcesType.COLISEUM_SCORE);
                    IconAndNum.NumStr.Value = (!opt.Value.Satisfied) ? (opt.Value.ExpectValue.ToString().FormatRed())
                                   : (opt.Value.ExpectValue.ToString().FormatGreen());
                }
                actionResult.ClearFilter();
            }
        }
    }
}
