/*
 * Loads the legion shop prefab into the panel container, binds it to LegionShopViewData and routes
 * UI events to LegionShopPresenter by element name. Pause and continue only toggle the loaded
 * panel object, while enter and exit play the container's appear and disappear animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.Core;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Tips;

namespace Assets.Src.SG.M.MLegion.View
{
	internal class LegionShopView : BasicPanelView<LegionShopPresenter>
	{
		[Inject(false)]
		LegionShopViewData mLSVD;
		[Inject(false)]
		TipsService mTS;

		GameObject legionShopPanel;

		protected override FF.Event.Observable.ObsVal<string> PanelTitle
		{
			get
			{
				return mLSVD.Title;
			}
		}

		protected override void DoContinuePanel()
		{
			legionShopPanel.SetActive(true);
		}

		protected override void DoPausePanel()
		{
			legionShopPanel.SetActive(false);
		}

		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
		{
			yield return this.Container.Appear();
		}

		protected override IEnumerator<Yieldable> DoExitPanel()
		{
			yield return this.Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
		{
			var ghost = NewResGhost();
			yield return this.ResService.LoadPrefab("legion/prefab/legionshoppanel", "LegionShopPanel", ghost, this.Container, true);
			this.legionShopPanel = ghost.AsPrefab();
			// The donate text is filled before binding, and the tab is selected right after it, so
			// the panel opens with data. args[0] must be a boxed int tab index; a missing or
			// non-int argument throws.
			Presenter.UpdateInfo();
			this.legionShopPanel.GetComponent<LegionShopPanel>().BindData(mLSVD);
			Presenter.SelectTab((int)args[0]);
			this.UIEvent.onTabSelected.AddHandler((catcher, index)=>{
				Presenter.SelectTab(index);
			});
			this.UIEvent.onClick
			.AddHandler((catcher, data) =>{
				ViewFacade.OpenDesc((string)Local.Ins["LEGION_LEGIONSHOPVIEW_INFO"]);
			})
			.Filter(catcher => catcher.ElementName == "InfoBtn");
			// Tapping ItemGrid shows tips and tapping OperationBtn buys the item. Both read the
			// ShopGoods that UpdateGoods stored in Goods.Data.
			this.UIEvent.onClick
			.AddHandler((catcher, eventData) =>{
				ShopGoods goods = (ShopGoods)catcher.GetData<CommonGoodsItemViewData>().Goods.Data;
				mTS.ShowTips(goods.GoodsModel.ItemID, goods.GoodsNum);
			})
			.Filter(catcher => catcher.ElementName == "ItemGrid");
			this.UIEvent.onClick
			.AddHandler((catcher, data) =>{
				ShopGoods goods = (ShopGoods)catcher.GetData<CommonGoodsItemViewData>().Goods.Data;
				Presenter.BuyGoods(goods.ID);
			})
			.Filter(catcher => catcher.ElementName == "OperationBtn");
		}

		protected override void DoUnloadPanel()
		{
		}
	}
}
