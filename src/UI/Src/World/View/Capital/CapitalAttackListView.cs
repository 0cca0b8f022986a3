/*
 * Popup view for a capital's guard list. DoPopLoad loads the panel prefab into Container, binds it
 * to the injected CapitalAttackListVD and registers click handlers, each of which matches one
 * element name and calls the presenter. Pause and continue toggle the panel, and enter and exit
 * animate Container.
 */
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using UnityEngine.EventSystems;
using Assets.Src.SG.System;
using FF.Worker;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MWorld.Domain;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackListView : BasicPopView<CapitalAttackListPresenter>
    {
        [Inject(false)]
        CapitalAttackListVD mViewData;

        UnityEngine.GameObject mCAListPanel;

        protected override void DoPopContinue()
        {
            mCAListPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("world/prefab/capitalattacklistpanel", "CapitalAttackListPanel", ghost, Container, true);
            mCAListPanel = ghost.AsPrefab();
            mCAListPanel.GetComponent<CapitalAttackListPanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler(() => {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");

            // The row buttons CheckBtn and AttackBtn read the guard from the clicked row's
            // CapitalAttackItemVD, so they act on that row's guard.
            UIEvent.onClick.AddHandler((catcher, data) => {
                Presenter.CheckNPC((CapitalGuard)catcher.GetData<CapitalAttackItemVD>().Guard);
            }).Filter(catcher => catcher.ElementName == "CheckBtn");

            // CheckPlayerBtn and AttackPlayerBtn carry no row data; the presenter picks the
            // capital's first guard itself.
            UIEvent.onClick.AddHandler(() => {
                Presenter.CheckPlayer();
            }).Filter(catcher => catcher.ElementName == "CheckPlayerBtn");

            UIEvent.onClick.AddHandler((catcher, data) => {
                Presenter.AttackNPC((CapitalGuard)catcher.GetData<CapitalAttackItemVD>().Guard);
            }).Filter(catcher => catcher.ElementName == "AttackBtn");

            UIEvent.onClick.AddHandler(() => {
                Presenter.AttackPlayer();
            }).Filter(catcher => catcher.ElementName == "AttackPlayerBtn");
        }

        protected override void DoPopPause()
        {
            // Pausing only hides the panel without unloading it, and DoPopContinue shows it again.
            mCAListPanel.SetActive(false);
        }

        protected override void DoUnload()
        { }
    }
}
