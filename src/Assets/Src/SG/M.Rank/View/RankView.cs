/*
 * Rank screen panel. Loading creates the rank prefab inside Container, binds its RankPanel to the
 * injected view data and routes clicks to the presenter by element name. Pausing and continuing
 * only hide and show that prefab, while entering and exiting animate the container.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.IOC.Injection;
using System.Collections.Generic;
namespace Assets.Src.SG.M.MRank.View {
	using SG.System;
	using Server.Enum;
	using FF.Event;
	using FF.Event.Observable;
	using FF.Worker;
	using Assets.Src.SG.System.Visual;
	using UnityEngine;

	internal class RankView : BasicPanelView<RankPresenter> {

		[Inject]
		private RankViewData mViewData;

		private GameObject mPanel;
	
		protected override ObsVal<string> PanelTitle {
			get { return mViewData.Title; }
		}

		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args) {
			var mGhost = NewResGhost();
			yield return ResService.LoadPrefab("rank/prefab/rankpanel",
				"RankPanel", mGhost, Container);
			// mPanel is set only here, so DoPausePanel and DoContinuePanel depend on the load
			// having finished.
			mPanel = mGhost.AsPrefab();
			mPanel.GetComponent<RankPanel>().BindData(mViewData);
			//下一条
			UIEvent.onClick.AddHandler(() => {
				Presenter.GetRankInfo();
			}).Filter(catcher => catcher.ElementName == "NextBtn");
			//tab切换
			UIEvent.onClick.AddHandler((element) => {
				// Reads the data that RankTabItem stored on the clicked tab and passes its
				// RankType to the presenter.
				Presenter.SelectType((SGRankType)element.GetData<RankTabViewData>().RankType);
			}).Filter(catcher => catcher.ElementName == "TabItem");
			//点击排行item
			UIEvent.onClick.AddHandler((element) => {
				Presenter.OpenPlayerInfo((element.GetData<RankItemViewData>()));
			}).Filter(catcher => catcher.ElementName == "RankItem");
		}

		protected override void DoUnloadPanel() { }

		protected override void DoContinuePanel() {
			mPanel.SetActive(true);
		}

		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args) {
			yield return Container.Appear();
		}

		protected override IEnumerator<Yieldable> DoExitPanel() {
			yield return Container.Disappear();
		}

		protected override void DoPausePanel() {
			mPanel.SetActive(false);
		}
	}
}
