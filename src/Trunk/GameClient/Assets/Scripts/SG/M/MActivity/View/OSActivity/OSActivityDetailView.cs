/*
 * Hosts the reward selection popup. It loads the detail panel prefab, binds it to the view data
 * that the presenter fills, and routes clicks by element name to the presenter. Pause and continue
 * hide and show the loaded panel, while enter and exit animate the container.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityDetailView : BasicPopView<OSActivityDetailPresenter>
    {
        [Inject(false)]
        OSActivityDetailViewData mViewData;

        GameObject mPanel;

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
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
            yield return ResService.LoadPrefab("osactivity/prefab/osactivitydetailpanel"
                , "OSActivityDetailPanel", ghost, Container);
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<OSActivityDetailPanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");

            // Two click paths select an award. A RewardItem element carries an
            // OSActivityDetailAwardVD, and an ItemGrid element carries the AwardGridViewData
            // directly; both end in SelectAward with the grid's item id.
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
            {
                Presenter.SelectAward(catcher.GetData<OSActivityDetailAwardVD>().Award.ItemGrid.ItemID.Value);
            }).Filter(catcher => catcher.ElementName == "RewardItem");

            UIEvent.onClick.AddHandler(() =>
            {
                // ReceiveAward is a coroutine, so it runs as a job, and the presenter closes the
                // view itself when the claim succeeds.
                Presenter.ReceiveAward().RunAsJob();
            }).Filter(catcher => catcher.ElementName == "ConfirmBtn");

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData data) =>
            {
                Presenter.SelectAward((int)catcher.GetData<AwardGridViewData>().ItemGrid.ItemID);
            }).Filter(catcher => catcher.ElementName == "ItemGrid");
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
