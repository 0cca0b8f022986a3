/*
 * Popup view that loads the game-notice prefab into its container, binds it to the injected notice
 * data and closes on either the confirm or the close button. Pausing and continuing the popup hide
 * and show the loaded panel. Entering and exiting play the container's appear and disappear
 * transitions.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.View.Notice;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Common.Stream;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Src.SG.M.MCommon.Notice.GameNotice
{
    class GameNoticeView : BasicPopView<GameNoticePresenter>
    {
        [Inject]
        private GameNoticeViewData viewData;

        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/gamenoticepanel", "GameNoticePanel", mGhost, Container);
            // mPanel is set only after the load has yielded. DoPopContinue and DoPopPause
            // dereference it, so they depend on DoPopLoad having finished first.
            mPanel = mGhost.AsPrefab();

            mPanel.GetComponent<GameNoticePanel>().BindData(viewData);

            // Both buttons do the same thing: they close the popup without reading or changing the
            // notice data.
            AddUIClickHandler("ConfirmBtn", () => Close());
            AddUIClickHandler("CloseBtn", () => Close());
        }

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

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
