/*
 * Hosts the soldier-dial reward pop. DoPopLoad loads the reward panel prefab into the container,
 * binds the panel to the view data that the presenter fills on activation, and wires the close
 * button. Enter and exit play the container's appear and disappear. Pause and continue toggle only
 * the loaded panel, so they need DoPopLoad to have assigned mPanel.
 */
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;

namespace Assets.Src.SG.M.MActivity.View.SoldierDial
{
    class ActivitySoldierDialRewardView : BasicPopView<ActivitySoldierDialRewardPresenter>
    {
        [Inject(false)]
        private ActivitySoldierDialRewardViewData mViewData;

        private GameObject mPanel;

        public ActivitySoldierDialRewardView() { }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab(
                "activity/prefab/activitysoldierdialrewardpanel", "ActivitySoldierDialRewardPanel",
                mGhost, Container, true
            );

            // mPanel is set only after the load yields, and DoPopPause and DoPopContinue
            // dereference it.
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<ActivitySoldierDialRewardPanel>().BindData(mViewData);

            // A click on the element named CloseBtn closes this pop.
            AddUIClickHandler("CloseBtn", () =>
            {
                Close();
            });
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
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
