/*
 * Runs the coliseum shop. The selected tab picks a shop tab type from a localized list, and goods
 * of that type are shown next to the player's coliseum score. While active, it refreshes whenever
 * the shop or the player's resources change, and it removes both handlers on deactivation. Buying
 * always requests one unit, and inspecting goods opens tips for the goods' item.
 */
using System.Collections;
using System.Collections.Generic;

using FF.Event;
using FF.Worker;
using System.Linq;

using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MColiseum.View.Shop;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MShop;
using FF.IOC.Injection;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.SG.M.MCommon.Report;

namespace Assets.Src.SG.M.MColiseum.View.Shop {
	
	/// <summary>Presenter for `ColiseumShopView`.</summary>
	class ColiseumShopPresenter:Presenter {
		
		/// <summary>Injected property of type `ColiseumShopViewData`.</summary>
		[InjectAttribute(false)]
		private ColiseumShopViewData mViewData;
		
		/// <summary>Injected property of type `ShopService`.</summary>
		[InjectAttribute(false)]
		private ShopService mShopService;
		
		/// <summary>Injected property of type `ResourcesService`.</summary>
		[InjectAttribute(false)]
		private ResourcesService mResService;
		
		/// <summary>Injected property of type `ShopEventGroup`.</summary>
		[InjectAttribute(false)]
		private ShopEventGroup mShopEG;
		
		/// <summary>Injected property of type `ItemService`.</summary>
		[InjectAttribute(false)]
		private ItemService mItemService;
		
		/// <summary>Injected property of type `ResourcesEventGroup`.</summary>
		[InjectAttribute(false)]
		private ResourcesEventGroup mResEG;
		
		/// <summary>Injected property of type `MCommon/Tips/TipsService`.</summary>
		[InjectAttribute(false)]
		private TipsService mTS;
		
		public void SelectTab(int index) {
			mViewData.SelectTab(index);
			UpdateVD();
		}

		private void UpdateVD() {
			var res = mResService.GetResource(ResourcesType.COLISEUM_SCORE);
			// Shows the score resource as name and number; a resource named Points holding 250
			// gives Points:250.
			mViewData.PointText.Value = res.Name + ":" + res.Number;
			// Goods are refreshed only once the shop list is present. Before the first shop data
			// arrives, the list keeps its previous rows and only the score text changes.
			if (mShopService.HasShopGoodsList(ShopType.COLISEUM)) {
				mViewData.GoodsList.RefreshDataList<ShopGoods>(
					mShopService.GetShopGoodsListByTabType(ShopType.COLISEUM, TabTypeList[mViewData.Tabbar.SelectedIndex]), 
					(vd, shopGoods) => {
						// Each row also gets the result of TryToDoAction for buying that goods,
						// evaluated anew on every refresh.
						vd.Update(shopGoods, mItemService.TryToDoAction(LocalAction.SHOP_BUY_GOODS, shopGoods));
					}
				);
			}
		}

		private IList<ShopTabType> TabTypeList {
			get {
				return "COLISEUM_SHOP_VIEW_TAB_TYPE_LIST".GetLan().ToEnums<ShopTabType>(',').Stream().ToList();
			}
		}

		public void CheckGoods(int itemID) {
			var shopGoods = mShopService.GetShopGoods(ShopType.COLISEUM, itemID);
			mTS.ShowTips(shopGoods.GoodsModel.ItemID, shopGoods.GoodsNum);
		}

		public void BuyGoods(long shopGoodsID) {
			mShopService.BuyShopGoods(ShopType.COLISEUM, shopGoodsID, 1);
		}

		public override void OnViewActivate ()
		{
			base.OnViewActivate ();
			// SelectTab(0) runs before GetShopInfos, so the first refresh may find no goods; the
			// onShopChanged handler fills them in when the shop changes.
			SelectTab(0);
			mShopService.GetShopInfos(ShopType.COLISEUM);
			mShopEG.onShopChanged.AddHandler(OnShopChanged);
			mResEG.onResourcesChanged.AddHandler(OnResChanged);
		}

		private void OnShopChanged() {
			UpdateVD();
		}

		private void OnResChanged() {
			UpdateVD();
		}

		public override void OnViewDeactivate ()
		{
			base.OnViewDeactivate ();
			mShopEG.onShopChanged.RemoveHandler(OnShopChanged);
			mResEG.onResourcesChanged.RemoveHandler(OnResChanged);
		}
	}
}
