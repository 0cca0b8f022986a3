/*
 * Pop-up view for the novice pack. DoPopLoad loads the panel prefab into the container, binds it
 * to the injected view data, and wires the close and reward buttons by element name. Enter and
 * exit play the container's appear and disappear, and pause and continue hide and show the panel.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MNovicePacks.View
{
    class NovicePacksView : BasicPopView<NovicePacksPresenter>
    {
        [Inject]
        private NovicePacksViewData mViewData;

        /// <summary>
        /// Set only in DoPopLoad, so pause and continue rely on loading having run first.
        /// </summary>
        private GameObject mPanel;

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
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

            yield return ResService.LoadPrefab("novicepacks/prefab/novicepackspanel", "NovicePacksPanel", ghost, Container);

            // The loaded instance is read only after the yield, once the prefab load is done.
            mPanel = ghost.AsPrefab();

            mPanel.GetComponent<NovicePacksPanel>().BindData(mViewData);

            //监听关闭按钮
            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            })
            .Filter(catcher => catcher.ElementName == "CloseBtn");

            // The reward button hands the claim to the presenter, which closes the view itself on
            // success.
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.RewardPacks();
            })
            .Filter(catcher => catcher.ElementName == "RewardBtn");

        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }

    }
}
