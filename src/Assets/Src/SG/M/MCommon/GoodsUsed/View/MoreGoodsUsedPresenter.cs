/*
 * Presenter for the popup that lists goods the player can use or buy. OnViewLoaded takes the shop
 * goods list from args[0] and fills one entry per goods through UpdateShopGoods. While active, it
 * listens for package changes and refreshes the owned count and button flag of the matching entry.
 * UseGoods and BuyUseGoods are called from the view's buttons. Both look the goods up in the
 * NORMAL shop by the entry's ItemID, then either use one unit from the package or ask to buy one.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Domain;
using FF.Event;
using FF.IOC.Injection;
namespace Assets.Src.SG.M.MCommon.GoodsUsed.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Framework.Domain;
    using global::System.Collections.Generic;

    class MoreGoodsUsedPresenter : Presenter
    {
        [Inject]
        MoreGoodsUsedViewData mMoreGoodsUsedViewData;
        [Inject]
        PackagesService mPackagesService;

        [Inject]
        Assets.Src.SG.System.ItemService mItemService;

        [Inject]
        ShopService mShopService;

        [Inject]
        PackagesEventGroup mPEG;

        public MoreGoodsUsedPresenter()
        {

        }

        public override void OnViewLoaded(object[] args)
        {
            var shopGoodsList = (IList<ShopGoods>)args[0];
            // RefreshDataList calls UpdateShopGoods with each entry's view data and its ShopGoods.
            mMoreGoodsUsedViewData.GoodsItemList.RefreshDataList<ShopGoods>(shopGoodsList, UpdateShopGoods);
        }

        public override void OnViewActivated()
        {
            // Paired with the removal in OnViewDeactivated, so package changes refresh entries
            // only while the view is active.
            mPEG.onGoodsChanged.AddHandler(OnGoodsChangedHandler);
        }

        public override void OnViewDeactivated()
        {
            mPEG.onGoodsChanged.RemoveHandler(OnGoodsChangedHandler);
        }

        void OnGoodsChangedHandler(PackagesService ps, int itemID)
        {
            // Entries are matched by Goods.Data, which UpdateShopGoods sets to the goods model's
            // item ID; changes to items not in the list are ignored.
            var changedItem = mMoreGoodsUsedViewData.GoodsItemList.DataList.Stream().Filter(i => (int)(i.Goods.Data) == itemID).GetFirst().Value;
            if (changedItem == null)
            {
                return;
            }
            changedItem.ShowOperationBtn1.Value = ps.HasGoods(itemID);
            // The owned count falls back to 0 once the goods is gone, for example after the last
            // unit is used.
            var num = ps.HasGoods(itemID) ? ps.GetGoods(itemID).Number : 0;
            changedItem.Num.Value = CommonExtensions.GetLan("MORE_GOODS_NUM_DESC").Formatx(num);
        }

        void UpdateShopGoods(CommonShopGoodsItemViewData vd, ShopGoods shopGoods)
        {
            // Shop goods refer to their model by alias, so the alias is mapped to an item ID
            // before the package is queried.
            var hasGoods = mPackagesService.HasGoods(mItemService.AliasToItemID(shopGoods.GoodsModelAlias));
            vd.ShowOperationBtn1.Value = hasGoods;

            var goodsModel = (GoodsModel)shopGoods.GoodsModel;
            var name = goodsModel.Name;
            if (goodsModel.ExtraDesc.IsNotBlank())
            {
                // A model named 'Potion' with ExtraDesc '1h' shows as 'Potion[1h]'.
                name = name + "[" + goodsModel.ExtraDesc + "]";
            }

            vd.Name.Value = name;
            vd.Desc.Value = goodsModel.DetailDesc;

            Goods goods = null;
            if (hasGoods)
            {
                goods = mPackagesService.GetGoods(mItemService.AliasToItemID(shopGoods.GoodsModelAlias));
            }

            // goods is fetched only when owned, so the count reads 0 otherwise without touching a
            // null.
            vd.Num.Value = CommonExtensions.GetLan("MORE_GOODS_NUM_DESC").Formatx(hasGoods ? goods.Number : 0);

            // ItemID holds the shop goods ID that the buttons pass back to UseGoods and
            // BuyUseGoods, while Goods.Data holds the model's item ID that OnGoodsChangedHandler
            // matches on.
            vd.ItemID.Value = shopGoods.ItemID;

            vd.Goods.HasRightDesc.Value = true;
            vd.Goods.Data = goodsModel.ItemID;

            var rightDescString = string.Empty;
            if (goodsModel.ExtraDesc.IsNotBlank())
            {
                rightDescString = goodsModel.ExtraDesc;
            }
            vd.Goods.RightDesc.Value = rightDescString;

            vd.Goods.SetItemID(goodsModel.ItemID);
            vd.Goods.SetBgNameByQuality(goodsModel.Quality);

            // The price is the expected value of the first cost demand of a trial SHOP_BUY_GOODS
            // action; indexing [0] requires at least one cost demand.
            var actionResult = mItemService.TryToDoAction(LocalAction.SHOP_BUY_GOODS, shopGoods);
            var resourceModel = ((ResourcesModel)actionResult.GetCostDemandResults()[0].Model);
            
            vd.Price.Value = actionResult.GetCostDemandResults()[0].ExpectValue.ToString();
        }

        public void UseGoods(int itemID)
        {
            var shopGoods = mShopService.GetShopGoods(ShopType.NORMAL, itemID);
            // Uses one unit under the goods model's item ID, not the shop goods ID.
            mPackagesService.UseGoods(shopGoods.GoodsModel.ItemID, 1);
        }

        public void BuyUseGoods(int itemID)
        {
            var shopGoods = mShopService.GetShopGoods(ShopType.NORMAL, itemID);
            // The purchase of one unit is handed to the confirm box instead of running here. The
            // message is COMMON_SPEEDUPVIEW_BUY_GOODS_INFO formatted with the shop price.
            global::System.Action buyGoods = () =>
            {
                mShopService.AutoBuyGoods(shopGoods.Alias, 1);
            };
            var info = (string)Local.Ins["COMMON_SPEEDUPVIEW_BUY_GOODS_INFO"];
            ViewFacade.OpenNormalConfirmBox(info.Formatx(shopGoods.Price), buyGoods);
        }
    }
}
