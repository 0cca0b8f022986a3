/*
 * Runs the activity panel's lifecycle and routes its UI events to the presenter. DoLoadPanel waits
 * for the prefab, binds it to the injected view data and keeps it so pause and continue can show
 * or hide it. It then registers a tab handler and several click handlers. Each click handler is
 * filtered by the clicked element's name and reads that element's data to choose the presenter
 * call. Enter and exit play the container's appear and disappear.
 */
namespace Assets.Src.SG.M.MActivity.View.OSActivity {

	using FF.Event;
	using FF.Event.Observable;
	using FF.IOC.Injection;
	using FF.Worker;
	using UnityEngine;
	using global::System.Collections.Generic;
	using Assets.Src.SG.System.Visual;
	using Assets.Src.SG.System;

	using UnityEngine.EventSystems;
    using Assets.Src.SG.M.MMission.Domain;
    using Assets.Src.Core.Framework.Domain;
	using Assets.Src.SG.M.MActivity.Domain.OSActivity;
	using Assets.Src.SG.M.MCommon.Grid;

	internal class OSActivityView : BasicPanelView<OSActivityPresenter> {
		/// <summary>
		/// Supplied by injection rather than created here. PanelTitle and the prefab binding both
		/// read it, so it has to be present before the panel loads.
		/// </summary>
		[Inject(false)]
		private OSActivityViewData mViewData;

		private GameObject mOSActivityPanel;

		protected override ObsVal<string> PanelTitle {
			get {
				return this.mViewData.Title;
			}
		}

		/// <summary>
		/// Pause and continue only toggle the prefab's active state, so both rely on DoLoadPanel
		/// having already assigned mOSActivityPanel.
		/// </summary>
		protected override void DoContinuePanel() {
			this.mOSActivityPanel.SetActive(true);
		}

		protected override void DoPausePanel() {
			this.mOSActivityPanel.SetActive(false);
		}

		protected override void DoUnloadPanel() {}

		protected override IEnumerator<Yieldable> DoLoadPanel(object[] args) {
			var ghost = this.NewResGhost();
			// The load is awaited before the ghost is read, because AsPrefab returns the object
			// that the ghost received from this load.
			yield return this.ResService.LoadPrefab( "osactivity/prefab/osactivitypanel", "OSActivityPanel", ghost, this.Container, true);
			this.mOSActivityPanel = ghost.AsPrefab();
			this.mOSActivityPanel.GetComponent<OSActivityPanel>().BindData(this.mViewData);
			this.UIEvent.onTabSelected.AddHandler((catcher, index) => {
				this.Presenter.SelectTab(index);
			});
			this.UIEvent.onClick.AddHandler((catcher, data) => {
				// Both BoxBtn and OpenBoxBtn open a box. The as-cast yields null if the box value
				// is not a LogionGoalBoxMission.
				this.Presenter.OpenOSABox(catcher.GetData<OSActivityBoxItemViewData>().Box.Value as LogionGoalBoxMission);
			}).Filter(catcher => (catcher.ElementName == "BoxBtn" || catcher.ElementName == "OpenBoxBtn"));
            this.UIEvent.onClick.AddHandler((catcher, data) => {
                this.Presenter.SelectDay(catcher.GetData<OSActivityDayItemVD>().Day.Value as OSActivityDay, true);
            }).Filter(catcher => catcher.ElementName == "Day");
			this.UIEvent.onClick.AddHandler((catcher, data) => {
				this.Presenter.OpenDaySevenRewardDetail();
			}).Filter(catcher => catcher.ElementName == "CheckBtn");
            this.UIEvent.onClick.AddHandler((catcher, data) => {
                // RewardOSA's result is started with RunAsJob, so this handler returns without
                // waiting for the reward to finish. The item id is cast to int first.
                this.Presenter.RewardOSA((int)catcher.GetData<OSActivityAwardItemVD>().ItemID).RunAsJob();
            }).Filter(catcher => catcher.ElementName == "OSARewardBtn");
			this.UIEvent.onClick.AddHandler((catcher, data) => {
				this.Presenter.OpenGoto(catcher.GetData<OSActivityAwardItemVD>().Mission.Value as LogionGoalMission);
			}).Filter(catcher => catcher.ElementName == "GoToBtn");
			// Uses the parameterless handler form, since opening the pay plan needs no data from
			// the clicked element.
			this.UIEvent.onClick.AddHandler(() => {
				this.Presenter.OpenPayPlan();
			}).Filter(catcher => catcher.ElementName == "PayPlanBtn");
            this.UIEvent.onClick.AddHandler((catcher, data) => {
                // Shows tips for the clicked grid cell's Data as an Award, which is null if Data
                // holds some other type.
                this.Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().Data as Award);
            }).Filter(catcher => catcher.ElementName == "ItemGrid");
		}

		protected override IEnumerator<Yieldable> DoEnterPanel(object[] args) {
			yield return this.Container.Appear(AppearType.NONE);
		}

		protected override IEnumerator<Yieldable> DoExitPanel() {
			yield return this.Container.Disappear();
		}
	}
}
