/*
 * Holds the observable values the buy panel binds to. Init creates each value with an empty or
 * zero default and localized title and button text. UpdateViewData fills them for one shop goods
 * entry, after which the presenter's slider poll keeps the quantity and totals current.
 */
using FF.Event.Observable;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.HSliderbar;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MShop.View
{
	internal class ShopGoodsBuyViewData : ViewData
	{
		public ObsVal<string> Title { get; private set; }

		public ObsVal<string> Name { get; private set; }

		public ObsVal<string> Desc { get; private set; }

		public ObsVal<string> SinglePriceStr { get; private set; }

		public ObsVal<long> SinglePriceValue { get; private set; }

		public ObsVal<string> Number { get; private set; }

		public ObsVal<string> TotalPriceStr { get; private set; }

		public ObsVal<long> TotalPriceValue { get; private set; }

		public ObsVal<string> OwnGold { get; private set; }

		public HSliderViewData HSliderViewData { get; private set; }

		public ObsVal<string> BuyBtnText { get; private set; }

		public ItemGridViewData ShopGoodsIcon { get; private set; }

		protected override void Init()
		{
			Title = NewVal("SHOP_GOODS_BUY_TITLE".GetLan());
			Name = NewVal(string.Empty);
			Desc = NewVal(string.Empty);
			SinglePriceStr = NewVal(string.Empty);
			SinglePriceValue = NewVal(0L);
			Number = NewVal(string.Empty);
			TotalPriceStr = NewVal(string.Empty);
			TotalPriceValue = NewVal(0L);
			OwnGold = NewVal(string.Empty);
			HSliderViewData = NewData<HSliderViewData>();
			BuyBtnText = NewVal("SHOP_GOODS_BUY_BTN_TEXT".GetLan());
			ShopGoodsIcon = NewData<ItemGridViewData>();
		}

		/// <summary>
		/// Resets the view to a quantity of 1. Unit and total price both take the first cost
		/// demand's TotalExpectValue; e.g. 50 sets SinglePriceValue 50, TotalPriceValue 50 and the
		/// quantity text for 1.
		/// </summary>
		public void UpdateViewData(ShopGoods shopGoods, ActionResult result)
		{
			ShopGoodsIcon.Data = shopGoods;
			// Only the right-hand description is shown on the icon, and it holds the goods model's
			// ExtraDesc.
			ShopGoodsIcon.HasLeftDesc.Value = false;
			ShopGoodsIcon.HasRightDesc.Value = true;
			ShopGoodsIcon.RightDesc.Value = shopGoods.GoodsModel.ExtraDesc;
			ShopGoodsIcon.SetItemID(shopGoods.GoodsModel.ItemID);
			ShopGoodsIcon.SetBgNameByQuality(shopGoods.GoodsModel.Quality);

			// BuyMaxNum below comes from this shop goods model, not from the goods model used for
			// the icon and description.
			var shopGoodsModel = shopGoods.Model;
			Desc.Value = shopGoods.GoodsModel.DetailDesc;
			var singlePriceValue = result.GetFirstCostDemandResult().TotalExpectValue;
			SinglePriceStr.Value = "SHOP_GOODS_SINGLE_PRICE_DESC".GetLan().Formatx(singlePriceValue);
			SinglePriceValue.Value = singlePriceValue;
			Number.Value = "SHOP_GOODS_NUM_DESC".GetLan().Formatx(1);

			TotalPriceValue.Value = singlePriceValue;
			TotalPriceStr.Value = "SHOP_GOODS_TOTAL_PRICE_DESC".GetLan().Formatx(TotalPriceValue.Value);
			// The slider gets 1 and BuyMaxNum; the presenter reads its CurrValue as the purchase
			// quantity.
			HSliderViewData.Update(1, shopGoodsModel.BuyMaxNum);
		}
	}
}
