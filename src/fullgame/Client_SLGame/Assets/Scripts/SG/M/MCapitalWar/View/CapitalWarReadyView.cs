/*
 * Hosts the capital war ready screen. Loading puts the ready prefab into the container, hands the
 * first open argument to the presenter as the member DTO, binds the panel to the shared view data,
 * and routes clicks by element name to the presenter. Pause and continue only toggle the prefab's
 * visibility, and entering shows it and plays the container's appear animation.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MCapitalWar.View
{
    class CapitalWarReadyView : BasicPanelView<CapitalWarReadyPresenter>
    {
        [Inject(false)]
        private CapitalWarReadyViewData viewData;
        /// <summary>
        /// Null until DoLoadPanel has finished; the continue, pause and enter methods assume it is
        /// set.
        /// </summary>
        private GameObject readyPanel;

        protected override ObsVal<string> PanelTitle
        {
            get
            {
                return viewData.Title;
            }
        }
        protected override void DoContinuePanel()
        {
            readyPanel.SetActive(true);
        }

        protected override void DoPausePanel()
        {
            readyPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            readyPanel.SetActive(true);
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("capitalwar/prefab/capitalwarreadypanel",
                "CapitalWarReadyPanel", ghost,Container);
            readyPanel = ghost.AsPrefab();
            // args[0] must be a CapitalWarMemberDTO, or the cast throws. The presenter fills the
            // view data here, before the panel binds to it.
            Presenter.UpdateData((Server.DTO.CapitalWarMemberDTO)args[0]);
            var panel = readyPanel.GetComponent<CapitalWarReadyPanel>();
            panel.BindData(viewData);
            // The CellItem tab switches to the attack ranking and reloads it only when defend was
            // selected, so repeated clicks send no request.
            UIEvent.onClick.AddHandler((catcher, eventData) =>
                {
                    if (!viewData.Attack)
                    {
                        viewData.Attack.Value = true;
                        Presenter.GetRank();
                    }
                }).Filter(catcher => catcher.ElementName == "CellItem");

            // The CellItem1 tab switches to the defend ranking, again only on a real change.
            UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                if (viewData.Attack)
                {
                    viewData.Attack.Value = false;
                    Presenter.GetRank();
                }
            }).Filter(catcher => catcher.ElementName == "CellItem1");

            // The next button requests more entries for the current tab without clearing them.
            UIEvent.onClick.AddHandler((catcher, eventData) =>
            {
                Presenter.LoadRank();
            }).Filter(catcher => catcher.ElementName == "NextBtn");

            UIEvent.onClick.AddHandler((catcher, eventData) =>
                {
                    Presenter.InspireByCoin();
                }).Filter(catcher => catcher.ElementName == "CoinBtn");
            UIEvent.onClick.AddHandler((catcher, eventData) =>
                {
                    Presenter.InspireByGold();
                }).Filter(catcher => catcher.ElementName == "GoldBtn");
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
