/*
 * Pop-up view that loads the picker prefab into its container, binds it to the injected view data,
 * and routes clicks by element name to the presenter. Pausing hides the panel and continuing shows
 * it again. Entering and exiting play the container's appear and disappear animations.
 */
using System.Collections.Generic;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.SelectPlayer
{
    /// <summary>
    /// 选人框
    /// </summary>
    class CommonSelectPlayerView : BasicPopView<CommonSelectPlayerPresenter>
    {
        [Inject(false)]
        private CommonSelectPlayerViewData mViewData;

        private GameObject mPanel;

        /// <summary>
        /// Clicking outside does not close the picker; only CloseBtn or a confirmed selection
        /// closes it.
        /// </summary>
        protected override bool ClickToClose
        {
            get { return false; }
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var ghost = NewResGhost();
            yield return ResService.LoadPrefab("common/prefab/commonselectplayerpanel", "CommonSelectPlayerPanel", ghost, Container, true);
            mPanel = ghost.AsPrefab();
            mPanel.GetComponent<CommonSelectPlayerPanel>().BindData(mViewData);

            UIEvent.onTabSelected.AddHandler((element, index) => Presenter.SelectTab(index));
            UIEvent.onClick.AddHandler(() => Presenter.ChangeSelectAll()).Filter(catcher => catcher.ElementName == "SelectAll");
            // The clicked row's data is the SelectPlayerViewData that SelectPlayerItem stored on
            // its event catcher, which supplies the player ID.
            UIEvent.onClick.AddHandler((element, data) => Presenter.ChangeSelect(element.GetData<SelectPlayerViewData>().ID)).Filter(catcher => catcher.ElementName == "SelectItem");
            UIEvent.onClick.AddHandler(() => Presenter.ConfirmSelect()).Filter(catcher => catcher.ElementName == "SelectBtn");
            UIEvent.onClick.AddHandler(() => Close()).Filter(catcher => catcher.ElementName == "CloseBtn");
        }

        protected override void DoPopContinue()
        {
            mPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            mPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        protected override void DoUnload()
        {
        }
    }
}
