/*
 * A popup shell. DoPopLoad loads the ShopGoodsBuyPanel prefab into the container, binds it to the
 * injected ShopGoodsBuyViewData that the presenter also fills, and sends clicks on BuyBtn to the
 * presenter's BuyGoods and clicks on CloseBtn to Close. Pause and continue hide and show the
 * panel, and enter and exit play the container's appear and disappear.
 */
using System.Collections;
using System.Collections.Generic;
using FF.Event;
using FF.Worker;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.HSliderbar;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.View;
using Assets.Src.SG.M.MShop.Visual;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;

namespace Assets.Src.SG.M.MShop.View
{
    internal class ShopGoodsBuyView : BasicPopView<ShopGoodsBuyPresenter> 
	{
		[Inject(false)] 
		private ShopGoodsBuyViewData mShopGoodsBuyViewData;

		private GameObject shopGoodsBuyPanel;

		protected override void DoPopContinue()
		{
			shopGoodsBuyPanel.SetActive(true);
		}

		protected override IEnumerator<Yieldable> DoEnter(params object[] args)
		{
			yield return Container.Appear(AppearType.NONE);
		}

		protected override IEnumerator<Yieldable> DoExit()
		{
			yield return Container.Disappear();
		}

		/// <summary>
		/// shopGoodsBuyPanel is assigned only here; DoPopPause and DoPopContinue need this load to
		/// have finished first.
		/// </summary>
		protected override IEnumerator<Yieldable> DoPopLoad(params object[] args)
		{
			var ghost = NewResGhost();
			yield return ResService.LoadPrefab("shop/prefab/shopgoodsbuypanel", "ShopGoodsBuyPanel", ghost, Container, true);
			shopGoodsBuyPanel = ghost.AsPrefab();
			var shopGoodsBuyPanelScript = shopGoodsBuyPanel.GetComponent<ShopGoodsBuyPanel>();
			shopGoodsBuyPanelScript.BindData(mShopGoodsBuyViewData);

			((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() => Presenter.BuyGoods()))
				.Filter(catcher => catcher.ElementName == "BuyBtn");

			((EventFilter<UIVisualElement>)UIEvent.onClick.AddHandler(() => Close()))
				.Filter(catcher => catcher.ElementName == "CloseBtn");
		}

		protected override void DoPopPause()
		{
			shopGoodsBuyPanel.SetActive(false);
		}

		protected override void DoUnload()
		{
		}
	}
}
