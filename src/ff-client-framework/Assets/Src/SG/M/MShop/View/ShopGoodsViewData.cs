/*
 * Holds the observable values for one goods entry in the shop list, which ShopGoodsItem binds to
 * its texts and icon. Init creates each value once, and UpdateShopGoodsData then fills them from a
 * ShopGoods and the result of trying the buy action, so the bound widgets follow every change. The
 * buy button text is set only in Init, from a localized key, and never changes afterwards.
 */
using FF.Event.Observable;
using SLua;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MShop.View
{
	class ShopGoodsViewData : ViewData
	{
		public ShopGoodsViewData ()
		{
		}
		
		protected override void Init ()
		{
			ID = NewVal (0L);
			Name = NewVal (string.Empty);
			Desc = NewVal (string.Empty);
			PriceValue = NewVal (0L);
			PriceStr = NewVal (string.Empty);
			ShopGoods = NewVal<ShopGoods> (null);
			
			BuyBtnText = NewVal (CommonExtensions.GetLan ("SHOP_GOODS_BUY_BTN_TEXT"));
			
			ShopGoodsIcon = NewData<ItemGridViewData> ();
		}
		
		public ObsVal<long> ID {
			get;
			private set;
		}
		
		public ObsVal<string> Name {
			get;
			private set;
		}
		
		public ObsVal<string> Desc {
			get;
			private set;
		}
		
		public ObsVal<long> PriceValue {
			get;
			private set;
		}
		
		public ObsVal<string> PriceStr {
			get;
			private set;
		}		
	
		public ObsVal<ShopGoods> ShopGoods {
			get;
			private set;
		}
		
		public ObsVal<string> BuyBtnText {
			get;
			private set;
		}
		
		public ItemGridViewData ShopGoodsIcon {
			get;
			private set;
		}
		
		/// <summary>
		/// Name is not set here; ShopPresenter.UpdateShopGoods sets it before calling this method.
		/// </summary>
		public void UpdateShopGoodsData (ShopGoods shopGoods, Assets.Src.SG.System.Domain.ActionResult result)
		{	
			ShopGoodsIcon.Data = shopGoods;
			
			ShopGoodsIcon.HasLeftDesc.Value = false;
			// The right-hand description is shown only when the goods model has a non-blank extra
			// description.
			ShopGoodsIcon.HasRightDesc.Value = shopGoods.GoodsModel.ExtraDesc.IsNotBlank ();
			ShopGoodsIcon.RightDesc.Value = shopGoods.GoodsModel.ExtraDesc;
			ShopGoodsIcon.SetItemID (shopGoods.GoodsModel.ItemID);
			ShopGoodsIcon.SetBgNameByQuality (shopGoods.GoodsModel.Quality);
			
			ID.Value = shopGoods.ID;
			Desc.Value = shopGoods.GoodsModel.DetailDesc;
			// The price comes from the first cost demand result. The caller filters the result
			// down to cost demands beforehand, and an empty list would make this index fail.
			PriceValue.Value = result.GetCostDemandResults () [0].TotalExpectValue;
			PriceStr.Value = PriceValue.Value.ToString ();
			
			// The click handlers in ShopView read this value to know which goods to buy or show
			// tips for.
			ShopGoods.Value = shopGoods;
		} 
	}
}
