/*
 * Popup that hosts the daily login panel. On load it instantiates the panel prefab, binds it to
 * the shared view data, then asks the presenter to fill that data. Click handlers are routed by
 * element name: the gain button claims, the close button closes, and an award icon opens the item
 * tips. Pausing and resuming the popup only toggles the panel object.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MDailyLogin.View
{
	class DailyLoginView : BasicPopView<DailyLoginPresenter>
	{
		[Inject]
		DailyLoginViewData viewData;

		GameObject dailyLoginPanel;

		public DailyLoginView()
		{

		}

		/// <summary>
		/// Closing is left to the close button, which shows only when nothing can be claimed.
		/// </summary>
		protected override bool ClickToClose { get { return false; } }

		protected override void DoPopContinue()
		{
			dailyLoginPanel.SetActive(true);
		}

		protected override void DoPopPause()
		{
			dailyLoginPanel.SetActive(false);
		}

		protected override IEnumerator<Yieldable> DoEnter(params object[] args)
		{
			yield return Container.Appear(AppearType.NONE);
		}

		protected override IEnumerator<Yieldable> DoExit()
		{
			yield return Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoPopLoad(params object[] args)
		{
			ResGhost ghost = NewResGhost();
			// Loads the panel prefab under Container; ghost then refers to the instance.
			yield return ResService.LoadPrefab("dailylogin/prefab/dailyloginpanel", "DailyLoginPanel", ghost, Container, true);
			dailyLoginPanel = ghost.AsPrefab();

			DailyLoginPanel controller = dailyLoginPanel.GetComponent<DailyLoginPanel>();
			controller.BindData(viewData);
			// Runs after BindData so the row bindings already exist when the values are set.
			Presenter.UpdateInfo();

			UIEvent.onClick.AddHandler(
				(catcher, eventData) => { Presenter.GainAward(); })
				.Filter(catcher => catcher.ElementName == "GainBtn");

			UIEvent.onClick.AddHandler(
				(catcher, eventData) => { Close(); })
				.Filter(catcher => catcher.ElementName == "CloseBtn");

			//领取物品检查item
			UIEvent.onClick.AddHandler(
				(catcher, eventData) =>
				{
					ItemGridViewData data = catcher.GetData<ItemGridViewData>();
					// RightDesc holds the count written as text by the presenter, so it is parsed
					// back to a long here.
					Presenter.CheckGoods((int)data.ItemID, Convert.ToInt64((string)data.RightDesc));
				})
				.Filter(catcher => catcher.ElementName == "Icon");

			yield break;
		}

		protected override void DoUnload()
		{
		}
	}
}
