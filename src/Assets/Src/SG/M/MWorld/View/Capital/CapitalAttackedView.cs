/*
 * A pop-up view that loads the capital-attacked panel prefab into its container and binds the
 * panel to the injected view data it shares with the presenter. It then routes tab selections and
 * clicks on named buttons to the presenter or to Close. Pausing and continuing hide and show the
 * panel, and entering and exiting play the container's appear and disappear animations.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackedView : BasicPopView<CapitalAttackedPresenter>
    {
        [Inject]
        CapitalAttackedViewData mViewData;
        /// <summary>
        /// Set only after the prefab load in DoPopLoad finishes; pause and continue toggle it.
        /// </summary>
        UnityEngine.GameObject mCapitalAttackedPanel;

        public CapitalAttackedView()
        {
        }

        protected override void DoPopContinue()
        {
            mCapitalAttackedPanel.SetActive(true);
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
            // The prefab is loaded through a resource ghost, and the panel object is taken from
            // the ghost only after the yield returns.
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("world/prefab/capitalattackedpanel", "CapitalAttackedPanel", ghost, Container, true);
            mCapitalAttackedPanel = ghost.AsPrefab();
            var comp = mCapitalAttackedPanel.GetComponent<CapitalAttackedPanel>();
            // Binding the panel to the same injected view data lets changes the presenter makes
            // appear on screen.
            comp.BindData(mViewData);

            // The tab index from the UI goes straight to the presenter, which maps it to a
            // capital.
            UIEvent.onTabSelected.AddHandler((catcher, index) =>
            {
                Presenter.SelectTab(index);
            });

            // Each click handler has a filter on the element name, so a click triggers only the
            // handler whose button name matches.
            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).
                Filter((catcher) => { return catcher.ElementName == "CloseBtn"; });

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.GotoStation();
            }).
            Filter((catcher) => { return catcher.ElementName == "GoToStation"; });

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.ShowMore();
            }).
            Filter((catcher) => { return catcher.ElementName == "NextBtn"; });
        }

        protected override void DoPopPause()
        {
            mCapitalAttackedPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
