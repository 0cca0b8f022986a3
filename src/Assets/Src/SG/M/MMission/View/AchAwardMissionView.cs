/*
 * Popup view for the achievement reward panel. DoPopLoad loads the panel prefab under Container,
 * binds it to the injected view data and wires two click handlers. Enter and exit animate
 * Container in and out. Pause and continue only toggle the panel object, which is null until
 * loading has finished.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MMission.View
{
    class AchAwardMissionView : BasicPopView<AchAwardMissionPresenter>      //成就奖励界面
    {
        [InjectAttribute(isOptional = false)]
        private AchAwardMissionViewData mAchAwardMissionViewData;
        private GameObject achAwardMissionPanel;

        protected override void DoPopContinue()
        {
            achAwardMissionPanel.SetActive(true);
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
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("mission/prefab/achawardmissionpanel", "AchAwardMissionPanel", ghost, Container, true);
            achAwardMissionPanel = ghost.AsPrefab();
            // Binding the shared AchAwardMissionViewData lets the presenter's later updates reach
            // the panel without going through this view again.
            achAwardMissionPanel.GetComponent<AchAwardMissionPanel>().BindData(mAchAwardMissionViewData);

            // Each handler is narrowed by element name, so one onClick event serves both the close
            // button and the row reward buttons.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");

            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                // The clicked row's own item view data supplies the mission ID. ReceiveAward is an
                // iterator, so RunAsJob is what actually runs it.
                Presenter.ReceiveAward(catcher.GetData<AchAwardMissionItemViewData>()).RunAsJob();
            }).Filter(catcher => catcher.ElementName == "RewardBtn");
        }

        protected override void DoPopPause()
        {
            achAwardMissionPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
