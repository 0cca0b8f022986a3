/*
 * Loads and manages the shop panel. On load it instantiates the shop prefab into the container,
 * binds it to the injected ShopViewData, and registers UI handlers that route tab selection and
 * clicks to ShopPresenter. Pause and continue only hide and show the loaded panel, so they rely on
 * load having run first. Enter and exit play the container's appear and disappear.
 */
using FF.IOC.Injection;
using FF.Event;
using FF.Worker;
using UnityEngine;
using FF.Event.Observable;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using SLua;
using Assets.Src.SG.M.MShop.Visual;

namespace Assets.Src.SG.M.MShop.View
{
	class ShopView : Assets.Src.SG.System.BasicPanelView<ShopPresenter>
	{
		[Inject (false)]
		private ShopViewData mShopViewData;
		
		private GameObject shopPanel;
		
		public ShopView ()
		{
		}
		
		protected override ObsVal<string> PanelTitle {
			get {
				return mShopViewData.Title;
			}
		}

		protected override void DoContinuePanel ()
		{
			shopPanel.SetActive (true);
		}

		protected override IEnumerator<Yieldable> DoEnterPanel (object[] args)
		{
			yield return Container.Appear(AppearType.NONE);
		}

		protected override IEnumerator<Yieldable> DoExitPanel ()
		{
			yield return Container.Disappear ();
		}

		protected override IEnumerator<Yieldable> DoLoadPanel (object[] args)
		{
			var ghost = NewResGhost ();
			
			yield return ResService.LoadPrefab ("shop/prefab/shoppanel", "ShopPanel",ghost, Container, true);
			
			// shopPanel is assigned only here, which is why DoPausePanel and DoContinuePanel
			// depend on this load having completed.
			shopPanel = ghost.AsPrefab();
			shopPanel.GetComponent<ShopPanel>().BindData(mShopViewData);
			
			UIEvent.onTabSelected.AddHandler ((UIVisualElement catcher, int index) => {
				Presenter.SelectTab (index);
			});
			
			// Clicks are told apart by element name: "BuyBtn" opens the buy view and "ItemGrid"
			// opens the tips. The catcher's data must be a ShopGoodsViewData, which ShopGoodsItem
			// assigns to its catchers.
			UIEvent.onClick.AddHandler ((UIVisualElement catcher, PointerEventData data) => {
				Presenter.BuyGoods (catcher.GetData<ShopGoodsViewData>().ShopGoods);
			}).Filter((UIVisualElement catcher) => {
				return catcher.ElementName == "BuyBtn";
			});
			
			UIEvent.onClick.AddHandler ((UIVisualElement catcher, PointerEventData data) => {
				Presenter.OpenCommonTipsView (catcher.GetData<ShopGoodsViewData>().ShopGoods);
			}).Filter((UIVisualElement catcher) => {
				return catcher.ElementName == "ItemGrid";
			});
			
		}
		
		protected override void DoPausePanel ()
		{
			shopPanel.SetActive (false);
		}

		protected override void DoUnloadPanel ()
		{
		}
	}
}
