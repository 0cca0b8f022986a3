/*
 * Loads the options prefab into the panel container, binds it to OptionsViewData and turns clicks
 * on named buttons into presenter calls. Every handler is registered on the same onClick event and
 * told apart only by its filter, which compares the clicked element's ElementName with one button
 * name. A renamed prefab element therefore silently loses its action. Pausing and continuing only
 * hide and show the loaded panel object.
 */
using FF.IOC.Injection;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MOptions.View
{
	internal class OptionsView : BasicPanelView<OptionsPresenter>
	{
		[Inject(false)]
		private OptionsViewData mOptionsViewData;

		private GameObject mOptionsPanel;

		public OptionsView()
		{
		}

		protected override FF.Event.Observable.ObsVal<string> PanelTitle
		{
			get
			{
				return this.mOptionsViewData.Title;
			}
		}

		protected override void DoContinuePanel()
		{
			this.mOptionsPanel.SetActive(true);
		}

		/// <summary>
		/// Entering and exiting only call Appear and Disappear on the container; the prefab itself
		/// is loaded once, in DoLoadPanel.
		/// </summary>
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
			yield return this.ResService.LoadPrefab("options/prefab/optionspanel", "OptionsPanel", ghost, this.Container, true);
			// The panel is null until this point, so DoPausePanel and DoContinuePanel depend on
			// loading having finished.
			mOptionsPanel = ghost.AsPrefab();
			this.mOptionsPanel.GetComponent<OptionsPanel>().BindData(this.mOptionsViewData);

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.OpenGameSettings();
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "GameSettingsBtn";
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "ChangeAccountBtn";
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.OpenHeadSettings();
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "HeadSettingBtn";
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.OpenContact();
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "ContactBtn";
			});

			this.UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, UnityEngine.EventSystems.PointerEventData data)
			{
				this.Presenter.OpenUseGiftCard();
			}).Filter(delegate(UIVisualElement catcher)
			{
				return catcher.ElementName == "UseGiftCardBtn";
			});
		}

		protected override void DoPausePanel()
		{
			this.mOptionsPanel.SetActive(false);
		}

		protected override void DoUnloadPanel()
		{
		}
	}
}
