/*
 * Hosts the pop-up rank panel. DoPopLoad loads the panel prefab into the container, binds the
 * panel to the injected view data that the presenter fills, and wires the close button. Enter and
 * exit play the container's appear and disappear. Pause and continue only hide and show the loaded
 * panel, so they rely on DoPopLoad having set mPanel.
 */
using System.Collections.Generic;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MActivity.View.Rank
{
    class ActivityPopRankView : BasicPopView<ActivityPopRankPresenter>
    {
        [Inject(false)]
        private ActivityPopRankViewData mViewData;

        private GameObject mPanel;

        public ActivityPopRankView() { }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost mGhost = NewResGhost();
            yield return ResService.LoadPrefab(
               "activity/prefab/activitypoprankpanel", "ActivityPopRankPanel",
               mGhost, Container, true
           );

            // mPanel is assigned only after the prefab load yields, and DoPopPause and
            // DoPopContinue dereference it.
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<ActivityRankListPanel>().BindData(mViewData);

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
