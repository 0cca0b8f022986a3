/*
 * Drives the normal shop view. Selecting a tab records the tab type, fetches that tab's goods from
 * ShopService and refreshes the goods list asynchronously. Each entry's data is built with the
 * price that the item service computes for a buy action. Buy clicks and icon clicks coming from
 * ShopView are forwarded to the buy view or the tips service.
 */
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using System.Collections.Generic;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.M.MCommon.Tips;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MShop.View
{
	class ShopPresenter : Presenter
	{
		[Inject (false)]
		private ShopViewData mViewData;
		
		[Inject (false)]
		private ShopService mShopService;

		[Inject (false)]
		private ShopEventGroup mSEG;
		
		[Inject (false)]
		private Assets.Src.SG.System.ItemService mItemService;
		
		[Inject (false)]
		private TipsService mTS;
		
		
		private ShopTabType mCurrTabType;
		
		public ShopPresenter ()
		{
			
		}
		
		public override void OnViewLoaded (object[] args)
		{
			// The first load argument is the tab to open with; it must be a boxed int, or the cast
			// throws.
			SelectTab ((int)args [0]);
		}
		
		IEnumerator<Yieldable> DoUpdateShopGoods (IList<ShopGoods> list)
		{
			yield return mViewData.ShopGoodsList.RefreshDataListAsync<ShopGoods> (list, UpdateShopGoods, null, null);
		}
		
		void UpdateShopGoods (ShopGoodsViewData vd, ShopGoods shopGoods)
		{
			ShopGoodsModel model = mItemService.GetItemModel<ShopGoodsModel> ((int)shopGoods.ID);
			
			vd.Name.Value = shopGoods.Name;
			// Trying the buy action without performing it gives the demands it would need. Keeping
			// only cost demands leaves the price, and UpdateShopGoodsData reads the first of them.
			ActionResult result = mItemService.TryToDoAction (LocalAction.SHOP_BUY_GOODS, shopGoods, null);
			result.FilterIn (SGDemandType.COST_DEMAND_GE);
			vd.UpdateShopGoodsData (shopGoods, result);
		}
		
		public void SelectTab (int index)
		{
			mViewData.SelectTab (index);
			// The tab index is cast directly to ShopTabType, so the tab order in ShopViewData must
			// match the enum's values.
			mCurrTabType = (ShopTabType)index;
			// If the normal shop has no goods list yet, nothing is refreshed and the list keeps
			// what it showed before.
			if (mShopService.HasShopGoodsList (ShopType.NORMAL))
			{				
				// RunAsJob starts the refresh without waiting for it, and each list entry is
				// filled through UpdateShopGoods.
				DoUpdateShopGoods (mShopService.GetShopGoodsListByTabType (ShopType.NORMAL, mCurrTabType)).RunAsJob ();
			}
		}
		
		public void BuyGoods (ShopGoods goods)
		{
			ViewFacade.OpenShopBuy (ShopType.NORMAL, goods);
		}
		
		public void OpenCommonTipsView (ShopGoods goods)
		{
			mTS.ShowTips (goods.GoodsModel.ItemID, goods.GoodsNum);
		}
	}
}
