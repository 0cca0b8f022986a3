/*
 * Hosts the reward-box popup. On load it puts the panel prefab into the container and binds it to
 * the injected view data that the presenter fills. Clicks are wired by element name: CloseBtn
 * calls Close, and RewardBtn runs the presenter's Reward coroutine as a job. Enter and exit play
 * the container's appear and disappear animations, while pause and continue hide or show the
 * panel.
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
    class OSActivityBoxAwardView : BasicPopView<OSActivityBoxAwardPresenter>
    {
        [Inject(false)]
        OSActivityBoxAwardViewData mViewData;

        GameObject mPanel;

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
            yield return ResService.LoadPrefab("osactivity/prefab/osactivityboxawardpanel"
                , "OSActivityBoxAwardPanel", ghost, Container);
            // mPanel is assigned only here, so DoPopPause and DoPopContinue depend on DoPopLoad
            // having completed.
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<OSActivityBoxAwardPanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler(() =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");

            UIEvent.onClick.AddHandler((UIVisualElement catcher,PointerEventData data) =>
            {
                Presenter.Reward().RunAsJob();
            }).Filter(catcher => catcher.ElementName == "RewardBtn");
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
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
