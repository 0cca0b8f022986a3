/*
 * Runs the buy popup for a single shop goods entry. OnViewLoad takes the shop type and goods from
 * its arguments and fills the view data. While the view is active, a self-restarting job reads the
 * slider every 0.1 s and updates quantity and total price. Buying sends the last slider value as
 * the quantity, asks for confirmation above a localized cost threshold, and closes the view. A
 * successful purchase event also closes it.
 */
using System;
using System.Collections.Generic;
using FF.Worker;
using FF.IOC.Injection;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;

namespace Assets.Src.SG.M.MShop.View
{
	internal class ShopGoodsBuyPresenter : Presenter 
	{
		[Inject(false)] 
		private ShopService mShopService;

		[Inject(false)] 
		private ShopGoodsBuyViewData mViewData;

		[Inject(false)] 
		private ItemService mItemService;

		[Inject(false)] 
		private ResourcesService mResourcesService;

		[Inject(false)] 
		private ShopEventGroup mSEG;

		/// <summary>
		/// Holds the newest tick of the slider poll; each tick replaces it, so Cancel in
		/// OnViewDeactivated stops the chain.
		/// </summary>
		private Job job;
		/// <summary>
		/// Starts at 0, so the first tick with slider value 1 writes the texts; it is also the
		/// quantity that BuyShopGoods sends.
		/// </summary>
		private int mLastValue;
		private ShopType mCurrShopType;
		private ShopGoods mShopGoods;

		public override void OnViewLoad(params object[] args)
		{
			// Expected argument order: [0] ShopType, [1] ShopGoods.
			mCurrShopType = (ShopType) args[0];
			mShopGoods = (ShopGoods) args[1];
			UpdateShopGoodsBuy();
		}

		public override void OnViewActivated()
		{
			job = UpdateSlider().RunAsJob();
			mSEG.onShopGoodsBuyed.AddHandler<ShopService>(OnBuyShopGoodsSuccHandler);
		}

		public override void OnViewDeactivated()
		{
			job.Cancel();
			mSEG.onShopGoodsBuyed.RemoveHandler<ShopService>(OnBuyShopGoodsSuccHandler);
		}

		private void OnBuyShopGoodsSuccHandler(ShopService s)
		{
			CloseView();
		}

		/// <summary>
		/// One tick only: after waiting, it starts a fresh job of itself instead of looping.
		/// Example: slider 3 and unit price 50 give total 150.
		/// </summary>
		private IEnumerator<Yieldable> UpdateSlider()
		{
			// The slider value is truncated to a whole quantity.
			var value =(int)(float)(mViewData.HSliderViewData.CurrValue);
			if (mLastValue != value)
			{
				mLastValue = value;
				mViewData.Number.Value = string.Format((string)Local.Ins["SHOP_GOODS_NUM_DESC"], value);
				var priceAll = value*(long) mViewData.SinglePriceValue;
				mViewData.TotalPriceValue.Value = priceAll;
				mViewData.TotalPriceStr.Value = string.Format((string)Local.Ins["SHOP_GOODS_TOTAL_PRICE_DESC"], priceAll);
			}
			yield return Jobs.WaitSecond(0.1f, true);
			job = UpdateSlider().RunAsJob();
		}

		private void UpdateShopGoodsBuy()
		{
			var goodsModel = mShopGoods.GoodsModel;
			var color = Qualitys.GetColor(goodsModel.Quality);
			if(goodsModel.ExtraDesc.IsBlank())
			{
				mViewData.Name.Value = goodsModel.Name.FormatColor(color);
			}
			else
			{
				mViewData.Name.Value = (goodsModel.Name + "[" + goodsModel.ExtraDesc + "]").FormatColor(color);
			}
			// The first cost demand of this action result gives the owned amount here (CurrValue)
			// and the unit price inside UpdateViewData.
			var ar = mItemService.TryToDoAction(LocalAction.SHOP_BUY_GOODS,mShopGoods, null);
			mViewData.OwnGold.Value =
					"SHOP_GOODS_OWNGOLD_DESC".GetLan().Formatx(ar.GetFirstCostDemandResult().CurrValue);
			mViewData.UpdateViewData(mShopGoods, ar);
		}

		public void BuyGoods()
		{
			// Totals above the localized threshold open a confirm box that buys on confirm;
			// smaller totals buy at once.
			if (mViewData.TotalPriceValue.Value > (long)Local.Ins["SHOP_GOODS_BUY_NO_TIP_COST"])
			{
				var sureCall = new Action(()=>BuyShopGoods());
				var tip = "SHOP_GOODS_BUY_SURE_TIP".GetLan().Formatx(mViewData.TotalPriceValue);
				ViewFacade.OpenNormalConfirmBox(tip, sureCall, null, true, ConfirmBoxNotPromptType.EMPTY);
			}
			else
			{
				BuyShopGoods();
			}
		}

		private void BuyShopGoods()
		{
			// The view closes as soon as the request job is started, without waiting for the
			// server result.
			mShopService.BuyShopGoods(mCurrShopType, mShopGoods.ID, mLastValue);
			CloseView();
		}
	}
}
