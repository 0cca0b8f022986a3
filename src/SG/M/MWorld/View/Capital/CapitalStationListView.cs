/*
 * Hosts the capital station list popup. It loads the panel prefab into Container, binds it to the
 * shared CapitalStationListVD, and routes clicks to CapitalStationListPresenter by element name.
 * Row buttons pass the QuestTask of the row data attached to the clicked element. Pausing hides
 * the panel object and continuing shows it again, while enter and exit play the container's appear
 * and disappear.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using FF.Event;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MWorld.View.Capital {
    class CapitalStationListView : BasicPopView<CapitalStationListPresenter> {
        [Inject(false)]
        CapitalStationListVD mViewData;
        GameObject mCSListPanel;

        public CapitalStationListView() {}

        protected override void DoPopContinue()
        {
            mCSListPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(params object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            // mCSListPanel is set only after this load finishes, so pause and continue depend on
            // loading having completed.
            yield return ResService.LoadPrefab("world/prefab/capitalstationlistpanel", "CapitalStationListPanel", ghost, Container);
            mCSListPanel = ghost.AsPrefab();
            mCSListPanel.GetComponent<CapitalStationListPanel>().BindData(mViewData);

            // Each handler is filtered by ElementName, so these names must match the prefab's
            // elements. A click on any other element triggers nothing here.
            UIEvent.onClick.AddHandler(() => { Close(); }).Filter(catcher => catcher.ElementName == "CloseBtn");
            UIEvent.onClick.AddHandler(() => { Presenter.ShowMore(); }).Filter(catcher => catcher.ElementName == "NextBtn");
            // Row handlers read the clicked element's data, the row's CapitalStationItemVD, to
            // learn which task was meant.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.ComeBack(catcher.GetData<CapitalStationItemVD>().QT); }).Filter(catcher => catcher.ElementName == "ComeBackBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.StandBy(catcher.GetData<CapitalStationItemVD>().QT); }).Filter(catcher => catcher.ElementName == "StandByBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.Station(catcher.GetData<CapitalStationItemVD>().QT); }).Filter(catcher => catcher.ElementName == "StationBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.OrderUp(catcher.GetData<CapitalStationItemVD>().QT); }).Filter(catcher => catcher.ElementName == "UpBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.OrderDown(catcher.GetData<CapitalStationItemVD>().QT); }).Filter(catcher => catcher.ElementName == "DownBtn");
            UIEvent.onClick.AddHandler(() => { Presenter.AdjustOrder(); }).Filter(catcher => catcher.ElementName == "AdjustOrderBtn");
            // MemberStationBtn starts a new stationing, while StationBtn is the per-row button.
            UIEvent.onClick.AddHandler(() => { Presenter.CapitalStation(); }).Filter(catcher => catcher.ElementName == "MemberStationBtn");
            UIEvent.onClick.AddHandler(() => { Presenter.ConfirmOrder(); }).Filter(catcher => catcher.ElementName == "ConfirmBtn");
        }

        protected override void DoPopPause()
        {
            mCSListPanel.SetActive(false);
        }

        protected override void DoUnload() {}
    }
}
