/*
 * Hosts the capital panel. It loads the panel prefab into Container, binds it to CapitalViewData,
 * and forwards tab changes and clicks to CapitalPresenter. CapitalWarBtn is the exception: it
 * opens the capital war view through ViewFacade directly. The panel title comes from the view
 * data's Title, and pausing only hides the loaded panel while continuing shows it.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using UnityEngine;
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Worker;
using FF.Event;
using FF.IOC.Injection;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MWorld.View {
    class CapitalView : BasicPanelView<CapitalPresenter> {
        [Inject(false)]
        CapitalViewData mViewData;
        GameObject mCapitalPanel;

        public CapitalView() {}

        protected override ObsVal<string> PanelTitle {
            get { return mViewData.Title; }
        }

        protected override void DoContinuePanel()
        {
            mCapitalPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(params object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(params object[] args)
        {
            ResGhost ghost = NewResGhost();
            // mCapitalPanel is assigned only after this load completes.
            yield return ResService.LoadPrefab("world/prefab/capitalpanel", "CapitalPanel", ghost, Container);
            mCapitalPanel = ghost.AsPrefab();
            mCapitalPanel.GetComponent<CapitalPanel>().BindData(mViewData);

            // The tab handler has no element filter, so any tab selection raised through this
            // panel's UIEvent reports its index to the presenter.
            UIEvent.onTabSelected.AddHandler((UIVisualElement catcher, int index) => { Presenter.SelectTab(index); });
            UIEvent.onClick.AddHandler(() => { Presenter.OpenExplainTip(); }).Filter(catcher => catcher.ElementName == "ExplainBtn");
            UIEvent.onClick.AddHandler(() => { ViewFacade.OpenCapitalWar(); }).Filter(catcher => catcher.ElementName == "CapitalWarBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.DoAttack(); }).Filter(catcher => catcher.ElementName == "AttackBtn");
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) => { Presenter.DoStation(); }).Filter(catcher => catcher.ElementName == "StationBtn");
            // Here NextBtn requests more rank info; in the station list popup the same name shows
            // more stations.
            UIEvent.onClick.AddHandler(() => { Presenter.GetRankInfo(); }).Filter(catcher => catcher.ElementName == "NextBtn");
        }

        protected override void DoPausePanel()
        {
            mCapitalPanel.SetActive(false);
        }

        protected override void DoUnloadPanel() {}
    }
}
