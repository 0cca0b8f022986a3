/*
 * Shows the parade-ground page and routes its UI events to ParadeGroundPresenter. Loading creates
 * the panel from a prefab in the container and binds it to the shared ParadeGroundViewData through
 * its ProduceBuildingPanel component. It then selects the tab given as the second load argument.
 * After that, it registers handlers for tab selection and button clicks; each handler is filtered
 * by the catcher's element name and mostly passes the data stored on the catcher to a presenter
 * method. Enter and exit play the container's appear and disappear, while pause and continue only
 * hide and show the loaded panel. Because the tab is chosen before the handlers are added, the
 * first selection goes straight to the presenter.
 */
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MResources.Domain;

namespace Assets.Src.SG.M.MParadeGround.View
{
	/// <summary>
	/// 校场页面视图
	/// </summary>
	class ParadeGroundView : BasicPanelView<ParadeGroundPresenter>
	{
        /// <summary>
        /// The title shown in the panel frame is the view data's observable Title, which
        /// ParadeGroundViewData sets from localization.
        /// </summary>
        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get
            {
                return this.mViewData.Title;
            }
        }
        [Inject(false)]
        private ParadeGroundViewData mViewData;
        /// <summary>
        /// Null until DoLoadPanel runs, so pause and continue assume loading has finished.
        /// </summary>
        private GameObject paradeGroundPanel = null;


        protected override void DoContinuePanel()
        {
            this.paradeGroundPanel.SetActive(true);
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
            // The prefab is loaded into a resource ghost, and the instance is taken from the ghost
            // once the load yield completes.
            var ghost = this.NewResGhost();

            yield return this.ResService.LoadPrefab("paradeground/prefab/paradegroundpanel","ParadeGroundPanel", ghost, this.Container,true);

            this.paradeGroundPanel = ghost.AsPrefab();
            // The prefab must carry a ProduceBuildingPanel; it renders the same view data instance
            // the presenter updates.
            this.paradeGroundPanel.GetComponent<ProduceBuildingPanel>().BindData(this.mViewData);

            // The second load argument must be a boxed int giving the first tab to show.
            Presenter.SelectTab((int)args[1]);

            // Every tab change goes to the presenter, which updates the view data and refreshes
            // that tab's content.
            UIEvent.onTabSelected.AddHandler((catcher, index) =>
            {
                Presenter.SelectTab(index);
            });
            // Both upgrade buttons fire the same click event and are told apart only by element
            // name; the normal upgrade runs as a job.
            UIEvent.onClick.AddHandler(() => {
                Presenter.Upgrade().RunAsJob();
            }).Filter((catcher) => {
                return catcher.ElementName == "UpgradeBtn";
            });
            UIEvent.onClick.AddHandler(() => {
                Presenter.SyceeUpgrade();
            }).Filter((catcher) => {
                return catcher.ElementName == "GoldUpgradeBtn";
            });

            // Row buttons read their row's view data from the catcher, so each row must set the
            // data type that its handler asks for.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.TransformSoldier(catcher.GetData<ProductionItemViewData>());
            }).Filter((catcher) => {
                return catcher.ElementName == "ProduceBtn";
            });
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.CancelProduce(catcher.GetData<ProducerTaskViewData>());
            }).Filter((catcher) => {
                return catcher.ElementName == "CancelBtn";
            });
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Presenter.SpeedUpProduce(catcher.GetData<ProducerTaskViewData>());
            }).Filter((catcher) => {
                return catcher.ElementName == "SpeedUpBtn";
            });
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // Speeds up the upgrade of the building held in the clicked upgrade entry.
                Presenter.OpenUpgradeSpeedUp(catcher.GetData<BuildingSingleUpgradeVD>().Building.Value);
            }).Filter(catcher =>
            {
                return catcher.ElementName == "UpgradeSpeedUpBtn";
            });
            UIEvent.onClick.AddHandler(() => {
                Presenter.OpenImperialCity();
            }).Filter((catcher) => {
                return catcher.ElementName == "OpenBuildingBtn";
            });
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // The demand row's resource model is cast to ResourcesModel before it is passed on
                // to the goods-use dialog.
                Presenter.OpenCommonMoreGoodsUsed((ResourcesModel)catcher.GetData<DemandResultViewData>().ResModel);
            }).Filter((catcher) => {
                return catcher.ElementName == "GoodsUsedBtn";
            });

            UIEvent.onClick.AddHandler((catcher,data) =>
            {
                // A click on an item grid opens tips for that grid's item ID.
                Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().ItemID.Value);
            }).Filter(catcher =>
            {
                return catcher.ElementName == "ItemGrid";
            });
        }

        protected override void DoPausePanel()
        {
            // Pausing only hides the panel, so continuing shows it again without reloading or
            // rebinding.
            this.paradeGroundPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
