/*
 * Loads the head settings prefab into the panel container, binds it to the shared
 * HeadSettingsViewData and routes its UI events to HeadSettingsPresenter. Tab selection passes the
 * index straight to SelectTab. A click on an element named HeadItem hands that element's
 * HeadItemViewData to SetHeadItemView, and a click on SureBtn calls ChangeHead. Pausing hides the
 * panel object and continuing shows it again, so the loaded prefab is kept rather than rebuilt.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MOptions.View.HeadSettings
{
	internal class HeadSettingsView : BasicPanelView<HeadSettingsPresenter>
	{
		[Inject(false)]
		private HeadSettingsViewData mViewData;

		private GameObject mHeadSettingsPanel;

		public HeadSettingsView()
		{
		}

		protected override FF.Event.Observable.ObsVal<string> PanelTitle
		{
			get
			{
				return this.mViewData.Title;
			}
		}

		protected override void DoContinuePanel()
		{
			this.mHeadSettingsPanel.SetActive(true);
		}
		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
		{
			yield return this.Container.Appear(AppearType.NONE);
		}

		protected override IEnumerator<Yieldable> DoExitPanel()
		{
			yield return this.Container.Disappear();
		}

		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
		{
			ResGhost ghost = this.NewResGhost();
			yield return this.ResService.LoadPrefab("options/prefab/headsettingspanel", "HeadSettingsPanel", ghost, this.Container, true);
			// mHeadSettingsPanel is null until this coroutine reaches here, so pause and continue
			// depend on loading having finished.
			this.mHeadSettingsPanel = ghost.AsPrefab();
			this.mHeadSettingsPanel.GetComponent<HeadSettingsPanel>().BindData(this.mViewData);

			this.UIEvent.onTabSelected.AddHandler(delegate(UIVisualElement catcher, int index)
			{
				this.Presenter.SelectTab(index);
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				// The clicked element's own data, read as HeadItemViewData, identifies which head
				// was picked.
				this.Presenter.SetHeadItemView(catcher.GetData<HeadItemViewData>());
			}).Filter(delegate(UIVisualElement catcher)
			{
				// Each click handler is told apart only by the element name, so renaming the
				// prefab element stops this action.
				return catcher.ElementName == "HeadItem";
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.ChangeHead();
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "SureBtn";
			});
		}

		protected override void DoPausePanel()
		{
			this.mHeadSettingsPanel.SetActive(false);
		}

		protected override void DoUnloadPanel()
		{
		}
	}
}
