/*
 * Shows the game settings panel. Loading puts the panel prefab into the container, binds it to the
 * injected view data, and sends clicks on elements named OpenBtn or CloseBtn to the presenter with
 * true or false. Entering and exiting animate the container, while pausing and continuing only
 * hide and show the panel object.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;

namespace Assets.Src.SG.M.MOptions.View.GameSettings
{
	internal class GameSettingsView : BasicPanelView<GameSettingsPresenter>
	{
		[Inject(false)]
		private GameSettingsViewData gameSettingsViewData;

		private GameObject gameSettingsPanel;

		public GameSettingsView()
		{
		}

		protected override FF.Event.Observable.ObsVal<string> PanelTitle
		{
			get
			{
				return this.gameSettingsViewData.Title;
			}
		}

		protected override void DoContinuePanel()
		{
			this.gameSettingsPanel.SetActive(true);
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
			// The ghost is read only after this yield, once the prefab load has had its chance to
			// finish.
			yield return this.ResService.LoadPrefab("options/prefab/gamesettingspanel", "GameSettingsPanel", ghost, this.Container, true);
			this.gameSettingsPanel = ghost.AsPrefab();
			this.gameSettingsPanel.GetComponent<GameSettingsPanel>().BindData(this.gameSettingsViewData);

			// Each click handler reads the item data attached to the clicked element, so every
			// OpenBtn and CloseBtn must carry GameSettingsItemViewData. The filter limits this
			// handler to OpenBtn, which passes true to the presenter.
			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.ChangeGameSetup(catcher.GetData<GameSettingsItemViewData>(), true);
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "OpenBtn";
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.ChangeGameSetup(catcher.GetData<GameSettingsItemViewData>(), false);
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "CloseBtn";
			});
		}

		/// <summary>
		/// Pausing hides the panel object instead of unloading it, so DoContinuePanel can show it
		/// again. Both rely on DoLoadPanel having run first; otherwise gameSettingsPanel is null.
		/// </summary>
		protected override void DoPausePanel()
		{
			this.gameSettingsPanel.SetActive(false);
		}

		protected override void DoUnloadPanel()
		{
		}
	}
}
