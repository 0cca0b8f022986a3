/*
 * Panel view for building upgrades. Loading instantiates the upgrade panel prefab into the
 * container, binds it to the shared BuildingUpgradeViewData, and registers click handlers that
 * route each named button to a presenter method. Handlers that need context read it from the
 * clicked element's catcher data, which is the view data that element was bound to, such as a
 * build row or the single-upgrade data. The panel title comes from the same view data, and pause
 * and continue hide and show the loaded panel.
 */
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingUpgradeView : BasicPanelView<BuildingUpgradePresenter>
    {
        [Inject]
        BuildingUpgradeViewData mBuildingUpgradeViewData;

        /// <summary>
        /// This is set only in DoLoadPanel, so pause and continue assume loading has finished.
        /// </summary>
        GameObject buildingUpgradePanel;

        protected override FF.Event.Observable.ObsVal<string> PanelTitle
        {
            get { return mBuildingUpgradeViewData.Title; }
        }

        protected override void DoContinuePanel()
        {
            buildingUpgradePanel.SetActive(true);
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
            yield return ResService.LoadPrefab("building/prefab/buildingupgradepanel", "BuildingUpgradePanel", ghost, Container, false);
            buildingUpgradePanel = ghost.AsPrefab();
            var panel = buildingUpgradePanel.GetComponent<BuildingUpgradePanel>();
            panel.BindData(mBuildingUpgradeViewData);

            // Each registration pairs a handler with a filter on the catcher's element name, so
            // only clicks on that named element reach it.
            UIEvent.onClick
                .AddHandler(() => {
                    // Upgrade returns a job that RunAsJob starts, while the other presenter calls
                    // run directly.
                    Presenter.Upgrade().RunAsJob();
                })
                .Filter(catcher => { return catcher.ElementName == "UpgradeBtn";});

            UIEvent.onClick
               .AddHandler(() => {
                   Presenter.SyceeUpgrade();
               })
               .Filter(catcher => { return catcher.ElementName == "GoldUpgradeBtn"; });

            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    // This passes the whole single-upgrade view data, not just its building.
                    Presenter.Destroy(catcher.GetData<BuildingSingleUpgradeVD>());
                })
                .Filter(catcher => { return catcher.ElementName == "DismantleBtn"; });

            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    // MoreBuildBtn and InfoBtn both read a BuildingBuildItemViewData, which
                    // BuildingBuildItem assigns to both of its catchers.
                    Presenter.MoreBuild(catcher.GetData<BuildingBuildItemViewData>());
                })
                .Filter(catcher => { return catcher.ElementName == "MoreBuildBtn"; });

            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    Presenter.OpenBuildingInfo(catcher.GetData<BuildingBuildItemViewData>());
                })
                .Filter(catcher => { return catcher.ElementName == "InfoBtn"; });

            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    // Only the building held by the single-upgrade data is passed.
                    Presenter.OpenUpgradeSpeedUp(catcher.GetData<BuildingSingleUpgradeVD>().Building.Value);
                })
                .Filter(catcher => { return catcher.ElementName == "UpgradeSpeedUpBtn"; });

            UIEvent.onClick
                .AddHandler(() => {
                    Presenter.OpenImperialCity();
                })
                .Filter(catcher => { return catcher.ElementName == "OpenBuildingBtn"; });
            
            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    // ResModel is cast to ResourcesModel, so any other model type throws
                    // InvalidCastException.
                    Presenter.OpenCommonMoreGoodsUsed((ResourcesModel)catcher.GetData<DemandResultViewData>().ResModel);
                })
                .Filter(catcher =>
                {
                    return catcher.ElementName == "GoodsUsedBtn";
                });

            UIEvent.onClick
                .AddHandler((catcher, data) => {
                    // This uses the same item-tip routing as the info popup.
                    Presenter.OpenCommonTips(catcher.GetData<ItemGridViewData>().ItemID.Value);
                })
                .Filter(catcher =>
                {
                    return catcher.ElementName == "ItemGrid";
                });
        }

        protected override void DoPausePanel()
        {
            buildingUpgradePanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
