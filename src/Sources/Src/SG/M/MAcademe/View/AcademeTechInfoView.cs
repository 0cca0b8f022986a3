/*
 * Popup that shows one tech's details. DoPopLoad loads the panel prefab into the container, has
 * the presenter fill the view data from the item ID in args[0], binds the panel to it, and closes
 * the popup when the panel element is clicked. Enter and exit animate the container, while pause
 * and continue hide and show the panel, so they need DoPopLoad to have set mPanel first.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using FF.IOC.Injection;
using FF.Event;
using FF.Worker;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademeTechInfoView:BasicPopView<AcademeTechInfoPresenter>
    {
        [Inject]
        private AcademeTechInfoViewData mViewData;

        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("academe/prefab/academetechinfopanel", "AcademeTechInfoPanel", mGhost,
                                               Container, true);
            mPanel = mGhost.AsPrefab();
            Presenter.InitData((int)args[0],string.Empty);
            mPanel.GetComponent<AcademeTechInfoPanel>().BindData(mViewData);
            UIEvent
                .onClick.AddHandler((catcher, data) => Close())
                .Filter(catcher => catcher.ElementName == "AcademeTechInfoPanel");
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
           
        }

        /// <summary>
        /// Returns false; closing comes from the panel click handler registered in DoPopLoad.
        /// </summary>
        protected override bool ClickToClose
        {
            get { return false; }
        }
    }
}
