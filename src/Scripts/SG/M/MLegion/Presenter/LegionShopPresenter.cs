/*
 * Drives the legion shop panel. It fills LegionShopViewData with the contribution balance and the
 * goods rows for whichever shop the tab bar selects, and sends purchases to ShopService.
 * Activation subscribes to shop and resource events and requests both shops' data, and
 * deactivation removes the same handlers. Whenever shop data changes or a tab is picked,
 * UpdateGoods sorts the goods list and rebuilds each row's name, lock text, cost and icon from the
 * result of checking the buy action. ShopChangedHandler is registered on two events, so additions
 * and removals must stay paired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG;
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using FF.Event;
using FF.Event.Observable;
using FF.Pool;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MLegion.View
{
	internal class LegionShopPresenter : Presenter
	{
		[Inject(false)]
		LegionShopViewData mLSVD;
		[Inject(false)]
		ResourcesService mRS;
		[Inject(false)]
		ItemService mIS;
		[Inject(false)]
		ShopService mSS;
		[Inject(false)]
		ShopEventGroup mSEG;
		[Inject(false)]
		ResourcesEventGroup mREG;
		[Inject(false)]
		LegionService mLS;

		/// <summary>
		/// 选择标签页
		/// </summary>
		/// <param name="index"></param>
		public void SelectTab(int index)
		{
			// Tab 0 maps to the personal legion shop and any other index to the legion shop;
			// LegionShopViewData.Init creates exactly two tabs.
			mLSVD.Tabbar.SelectedIndex.Value = index;
			if (index == 0) {
				mLSVD.ShopType = ShopType.LEGION_PERSON;
			}
			else {
				mLSVD.ShopType = ShopType.LEGION;
			}
			// If this shop type's list is not loaded yet, UpdateGoods returns without drawing. The
			// rows appear once onShopChanged or onShopGoodsBuyed fires and ShopChangedHandler
			// calls it again.
			UpdateGoods();
		}

		/// <summary>
		/// 更新信息
		/// </summary>
		public void UpdateInfo()
		{
			string s = "LEGION_LEGIONSHOPVIEW_DONATE".GetLan();
			// The text is the localized label followed directly by the CONTRIBUTIONS amount. It is
			// refreshed on load and on every onResourcesChanged while the view is active.
			mLSVD.Donate.Value = s + mRS.GetResourceNum(ResourcesType.CONTRIBUTIONS);
		}

		/// <summary>
		/// 购买物品
		/// </summary>
		/// <param name="shopGoodsID"></param>
		public void BuyGoods(long shopGoodsID)
		{
			// Always buys a quantity of one from the shop the tab bar currently selects. The rows
			// are redrawn when onShopGoodsBuyed fires.
			mSS.BuyShopGoods(mLSVD.ShopType, shopGoodsID, 1);
		}

		/// <summary>
		/// 当视图初次进入
		/// </summary>
		public override void OnViewEntered(object[] args)
		{
			mLS.GetLegion();
		}

		/// <summary>
		/// 当视图被激活时
		/// </summary>
		public override void OnViewActivated()
		{
			mSEG.onShopChanged.AddHandler(ShopChangedHandler);
            mSEG.onShopGoodsBuyed.AddHandler(ShopChangedHandler);
			mREG.onResourcesChanged.AddHandler(ResourceChangedHandler);
			// Both shop types are requested together, so either tab can be drawn from mSS once the
			// data has arrived.
			mSS.GetShopInfos(ShopType.LEGION_PERSON, ShopType.LEGION);
		}

		/// <summary>
		/// 当视图被去激活时
		/// </summary>
		public override void OnViewDeactivate()
		{
			// This must mirror OnViewActivated handler for handler. A missed removal would keep
			// the presenter redrawing while the view is inactive.
			mSEG.onShopChanged.RemoveHandler(ShopChangedHandler);
			mSEG.onShopGoodsBuyed.RemoveHandler(ShopChangedHandler);
			mREG.onResourcesChanged.RemoveHandler(ResourceChangedHandler);
		}

		void ResourceChangedHandler()
		{
			UpdateInfo();
		}

		void ShopChangedHandler()
		{
			UpdateGoods();
		}

		/// <summary>
		/// 更新商品
		/// </summary>
		void UpdateGoods()
		{
			if (!mSS.HasShopGoodsList(mLSVD.ShopType))
			{
				return;
			}
			List<ShopGoods> goodsList = mSS.GetShopGoodsList(mLSVD.ShopType);
			// Sorting is applied to the list that GetShopGoodsList returns; Comparor defines the
			// order.
			goodsList.Sort(Comparor);
			mLSVD.goodsItemList.RefreshDataList(goodsList, (data, goods) => {
				data.OperationInfo.Value = "LEGION_LEGIONSHOPVIEW_EXCHANGE_BTN".GetLan();
				string name = goods.GoodsModel.Name;
				if (goods.GoodsModel.ExtraDesc.IsNotBlank())
				{
					name = name + "[" + goods.GoodsModel.ExtraDesc + "]";
				}
				name += "*" + goods.GoodsNum;
				// Example: with name "Sword", no ExtraDesc, GoodsNum 5, MaxNumber 3 and Number 1,
				// the label becomes "Sword*5（2/3）", where 2 is MaxNumber minus Number.
				name = name + "（" + (goods.MaxNumber - goods.Number) + "/" + goods.MaxNumber + "）";
				data.Name.Value = name.FormatColor(Qualitys.GetColor(goods.GoodsModel.Quality));
				var actionResult = mIS.TryToDoAction(LocalAction.SHOP_BUY_GOODS, goods);
				// The button is enabled when the buy-action check reports Satisfied and Number
				// does not exceed MaxNumber.
				data.CanOperation.Value = actionResult.Satisfied && goods.Number <= goods.MaxNumber;
				var demandResult = actionResult.GetDemandResult(SGDemandType.LEGION_LEVEL_GE);
				// If the legion-level demand fails, the description becomes a red unlock message
				// with the required level (ExpectValue) formatted in. Reusing the name variable
				// here does not touch data.Name, which was already set.
				if (demandResult.Satisfied)
				{
					data.Desc.Value = goods.GoodsModel.DetailDesc;
				}
				else
				{
					name = "LEGION_LEGIONSHOPVIEW_UNLOCK_DESC".GetLan().Formatx(demandResult.ExpectValue);
					data.Desc.Value = name.FormatColor(Color.red);
				}
				// The cost text shows ExpectValue of the cost demand, green when that demand is
				// satisfied and red otherwise.
				demandResult = actionResult.GetDemandResult(SGDemandType.COST_DEMAND_GE);
				name = "LEGION_LEGIONSHOPVIEW_EXCHANGE_COST".GetLan() + demandResult.ExpectValue;
				if (demandResult.Satisfied)
				{
					data.Cost.Value = name.FormatColor(Color.green);
				}
				else
				{
					data.Cost.Value = name.FormatColor(Color.red);
				}
				data.Goods.Data = goods;
				data.Goods.SetItemID(goods.GoodsModel.ItemID);
				data.Goods.SetBgNameByQuality(goods.GoodsModel.Quality);
				// The corner label joins ExtraDesc and the count. ExtraDesc "X" with GoodsNum 3
				// gives "X*3"; no ExtraDesc with GoodsNum 1 gives an empty string, which hides the
				// label.
				string rightDesc = string.Empty;
				if (goods.GoodsModel.ExtraDesc.IsNotBlank())
				{
					rightDesc += goods.GoodsModel.ExtraDesc;
				}
				if (goods.GoodsNum > 1)
				{
					if (rightDesc != string.Empty)
					{
						rightDesc += "*";
					}
					rightDesc += goods.GoodsNum;
				}
				data.Goods.HasRightDesc.Value = rightDesc.IsNotBlank();
				data.Goods.RightDesc.Value = rightDesc;
			});
		}

		/// <summary>
		/// Orders goods ascending by required legion level, then by quality, then by ItemID. Each
		/// comparison re-runs the buy-action check on both items.
		/// </summary>
		int Comparor(ShopGoods a, ShopGoods b)
		{
			var result = mIS.TryToDoAction(LocalAction.SHOP_BUY_GOODS, a);
			long aLevel = result.GetDemandResult(SGDemandType.LEGION_LEVEL_GE).ExpectValue;
			result = mIS.TryToDoAction(LocalAction.SHOP_BUY_GOODS, b);
			long bLevel = result.GetDemandResult(SGDemandType.LEGION_LEVEL_GE).ExpectValue;
            if (aLevel == bLevel)
			{
				if (a.GoodsModel.Quality == b.GoodsModel.Quality)
				{
					return a.ItemID - b.ItemID;
				}
				else
				{
					return a.GoodsModel.Quality - b.GoodsModel.Quality;
				}
			}
			return (int)aLevel - (int)bLevel;
		}
	}
}
