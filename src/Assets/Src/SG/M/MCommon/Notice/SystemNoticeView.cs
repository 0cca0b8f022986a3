/*
 * Non-popup view that loads the system-notice prefab into its container and binds it to the
 * injected notice data, which the presenter drives. Pausing and continuing hide and show the
 * loaded panel. Entering and exiting play the container's transitions.
 */
using System.Collections.Generic;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;

using UnityEngine;
using FF.IOC.Injection;
using FF.Worker;

namespace Assets.Src.SG.M.MCommon.Notice
{
    class SystemNoticeView : BasicView<SystemNoticePresenter>
    {
        [Inject]
        private SystemNoticeViewData viewData;

        private GameObject mPanel;

        protected override IEnumerator<Yieldable> DoLoad(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/systemnoticepanel", "SystemNoticePanel", mGhost, Container);
            mPanel = mGhost.AsPrefab();

            // Binding starts the panel's scroll job, so the banner reacts to ShowTween as soon as
            // the prefab is loaded.
            mPanel.GetComponent<SystemNoticePanel>().BindData(viewData);
        }

        protected override void DoContinue()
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

        protected override void DoPause()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {
        }
    }
}
