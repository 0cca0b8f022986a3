/*
 * Popup view for the daily progress details panel. DoPopLoad loads the panel prefab under
 * Container, binds it to the injected DailyProMissionViewData and wires the close button. Enter
 * and exit animate Container in and out, while pause and continue only toggle the panel object,
 * which exists only after loading completes.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyProMissionView : BasicPopView<DailyProMissionPresenter>    //日常进度详情界面
    {
        [InjectAttribute(isOptional = false)]
        private DailyProMissionViewData mViewData;
        private GameObject dailyProMissionPanel;

        protected override void DoPopContinue()
        {
            dailyProMissionPanel.SetActive(true);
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
            // The prefab is loaded into the ghost and read back with AsPrefab, so the panel field
            // stays null until this yield completes.
            yield return ResService.LoadPrefab("mission/prefab/dailyprogressmissionpanel", "DailyProgressMissionPanel", ghost, Container, true);
            dailyProMissionPanel = ghost.AsPrefab();
            dailyProMissionPanel.GetComponent<DailyProgressMissionPanel>().BindData(mViewData);

            // Only clicks on the element named CloseBtn pass the filter and close the popup.
            UIEvent.onClick.AddHandler((catcher, data) =>
            {
                Close();
            }).Filter(catcher => catcher.ElementName == "CloseBtn");
        }

        protected override void DoPopPause()
        {
            dailyProMissionPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
