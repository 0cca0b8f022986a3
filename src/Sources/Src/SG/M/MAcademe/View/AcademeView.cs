/*
 * Academe panel view: DoLoadPanel loads the panel prefab, binds it to AcademeViewData and routes
 * UI events to AcademePresenter by element name. Tab selection goes to SelectTab, and the building
 * upgrade, gold upgrade, speed-up, imperial city, goods and item grid buttons go to their
 * presenter methods. Each tech row's buttons read the clicked element's AcademeTechnologyViewData
 * and pass its ItemID as an int. Enter and exit animate the container, while pause and continue
 * hide and show the panel.
 */
using System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademeView : BasicPanelView<AcademePresenter>
    {
        [Inject]
        private AcademeViewData mViewData;

        private GameObject mPanel;

        /// <summary>
        /// The panel title is the view data's observable Title.
        /// </summary>
        protected override ObsVal<string> PanelTitle
        {
            get { return mViewData.Title; }
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("academe/prefab/academepanel", "AcademePanel", mGhost,
                                               Container, true);

            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<AcademePanel>().BindData(mViewData);

            UIEvent.onTabSelected.AddHandler((catcher, index) => Presenter.SelectTab(index));

            // Upgrade returns a coroutine, so it is started as a job rather than just called.
            UIEvent
                .onClick.AddHandler(catcher => Presenter.Upgrade().RunAsJob())
                .Filter(catcher => catcher.ElementName == "UpgradeBtn");

            UIEvent
                .onClick.AddHandler(catcher => Presenter.SyceeUpgrade())
                .Filter(catcher => catcher.ElementName == "GoldUpgradeBtn");

            // The speed-up button carries a BuildingSingleUpgradeVD, and its Building value is the
            // building passed to the presenter.
            UIEvent
                .onClick.AddHandler((catcher, data) => Presenter.OpenUpgradeSpeedUp(catcher.GetData<BuildingSingleUpgradeVD>().Building.Value))
                .Filter(catcher => catcher.ElementName == "UpgradeSpeedUpBtn");

            // The four per-row buttons read the AcademeTechnologyViewData bound to the clicked
            // element and pass its ItemID, cast to int, to the matching presenter method.
            UIEvent
               .onClick.AddHandler((element) => Presenter.ShowTechInfo((int)element.GetData<AcademeTechnologyViewData>().ItemID))
               .Filter(catcher => catcher.ElementName == "InfoButton");

            UIEvent
               .onClick.AddHandler((element) => Presenter.UpgradeTech((int)element.GetData<AcademeTechnologyViewData>().ItemID))
               .Filter(catcher => catcher.ElementName == "UpgradeButton");

            UIEvent
               .onClick.AddHandler((element) => Presenter.StopUpgradeTech((int)element.GetData<AcademeTechnologyViewData>().ItemID))
               .Filter(catcher => catcher.ElementName == "StopButton");

            UIEvent
               .onClick.AddHandler((element) => Presenter.QuickUpgradeTech((int)element.GetData<AcademeTechnologyViewData>().ItemID))
               .Filter(catcher => catcher.ElementName == "QuickButton");

            UIEvent
                .onClick.AddHandler(catcher => Presenter.OpenImperialCity())
               .Filter(catcher => catcher.ElementName == "OpenBuildingBtn");

            // The goods button's DemandResultViewData ResModel is cast to ResourcesModel before it
            // is passed on.
            UIEvent
                .onClick.AddHandler((catcher, data) => Presenter.OpenCommonMoreGoodsUsed((ResourcesModel)catcher.GetData<DemandResultViewData>().ResModel))
                .Filter(catcher => catcher.ElementName == "GoodsUsedBtn");

            UIEvent
                .onClick.AddHandler((catcher, data) => Presenter.OpenCommonTips(catcher.GetData<MCommon.Grid.ItemGridViewData>().ItemID.Value))
                .Filter(catcher => catcher.ElementName == "ItemGrid");
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// Continue and pause toggle the panel loaded in DoLoadPanel, so they rely on mPanel having
        /// been set there.
        /// </summary>
        protected override void DoContinuePanel()
        {
            mPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
