/*
 * Panel view for the grand council. Loading puts the panel prefab into the container, binds it to
 * the view data, and routes clicks to the presenter. Pause and continue hide and show the loaded
 * panel, so they depend on DoLoadPanel having run first.
 */
using FF.IOC.Injection;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using System.Collections.Generic;
using System.Collections;
using FF.Event;

namespace Assets.Src.SG.M.MGrandCouncil.View
{
	class GrandCouncilView: BasicPanelView<GrandCouncilPresenter>
	{
		[Inject(false)]
		private GrandCouncilViewData mViewData;

		protected override FF.Event.Observable.ObsVal<string> PanelTitle
		{
			get
			{
				return mViewData.Title;
			}
		}

		private UnityEngine.GameObject mGrandCouncilPanel;

		protected override void DoContinuePanel()
		{
			mGrandCouncilPanel.SetActive(true);
		}

		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
		{
			yield return Container.Appear(AppearType.NONE);
		}

		

		protected override IEnumerator<Yieldable> DoExitPanel()
		{
			yield return Container.Disappear();
		}
        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
		{
			var ghost = NewResGhost();
			yield return ResService.LoadPrefab("grandcouncil/prefab/grandcouncilpanel", "GrandCouncilPanel", ghost, Container, true);
			mGrandCouncilPanel = ghost.AsPrefab();
			mGrandCouncilPanel.GetComponent<GrandCouncilPanel>().BindData(mViewData);
			// Click handlers are filtered by element name. Both handlers read back the row view
			// data that GrandCouncilEntryItem stored on its entry and info buttons.
			UIEvent.onClick.AddHandler((catcher, data) => 
			{
				Presenter.OpenView(catcher.GetData<GrandCouncilEntryItemVD>());
			}).Filter(catcher => catcher.ElementName == "EntryBtn");

			UIEvent.onClick.AddHandler((catcher, data) =>
			{
				// Info clicks pass the row's ContentDesc to the presenter to display.
				Presenter.OpenEntryInfo(catcher.GetData<GrandCouncilEntryItemVD>().ContentDesc);
			}).Filter(catcher => catcher.ElementName == "InfoBtn");

		}

		protected override void DoPausePanel()
		{
			mGrandCouncilPanel.SetActive(false);
		}

		protected override void DoUnloadPanel()
		{
		}
	}
}
