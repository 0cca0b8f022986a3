/*
 * Panel view for the legion campaign. Loading instantiates the panel prefab under the container,
 * has the presenter fill the view data, binds that data to the panel and routes clicks on
 * ChapterItem elements to the presenter. Pausing and continuing only hide or show the loaded
 * panel, while entering and exiting make the container appear and disappear.
 */
using System.Collections.Generic;
using FF.IOC.Injection;
using Assets.Src.SG.System;
using FF.Worker;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MLegionCampaign.View
{
	internal class LegionCampaignView : BasicPanelView<LegionCampaignPresenter>
	{
		[Inject(false)]
		private LegionCampaignViewData viewData;
		private UnityEngine.GameObject legionCampaignPanel;
		protected override ObsVal<string> PanelTitle
		{
			get
			{
				return this.viewData.Title;
			}
		}
		protected override void DoContinuePanel()
		{
			this.legionCampaignPanel.SetActive(true);
		}
		protected override void DoPausePanel()
		{
			this.legionCampaignPanel.SetActive(false);
		}
		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
		{
			yield return base.Container.Appear(AppearType.NONE);
			yield break;
		}
		protected override IEnumerator<Yieldable> DoExitPanel()
		{
			yield return base.Container.Disappear();
			yield break;
		}
		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
		{
			ResGhost ghost = base.NewResGhost();
			yield return base.ResService.LoadPrefab("legioncampaign/prefab/legioncampaignpanel", "LegionCampaignPanel", ghost, base.Container, true);
			this.legionCampaignPanel = ghost.AsPrefab();
			// UpdateInfo runs before BindData, so the panel's first bind already sees the chapter
			// list built from the service.
			base.Presenter.UpdateInfo();
			LegionCampaignPanel panel = this.legionCampaignPanel.GetComponent<LegionCampaignPanel>();
			panel.BindData(this.viewData);
			UIEvent.onClick.AddHandler(delegate(UIVisualElement catcher, PointerEventData eventData)
			{
				// The ItemID stored on the clicked entry's catcher picks the chapter.
				base.Presenter.Chanllange((int)catcher.GetData<LegCamChapterItemViewData>().ItemID);
			}, 0, false).Filter((UIVisualElement catcher) => catcher.ElementName == "ChapterItem");
			yield break;
		}
		protected override void DoUnloadPanel()
		{
		}
	}
}
