/*
 * Popup that shows the daily welfare reward tiers. DoPopLoad loads the panel prefab, has the
 * presenter fill the view data, then binds the panel to that data and wires the close button.
 * ClickToClose is overridden to return false.
 */
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.Grid;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Event;
    using FF.Worker;
    using FF.IOC.Injection;
    using global::System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.EventSystems;

    class DailyWelfareInfoView : BasicPopView<DailyWelfareInfoPresenter>
    {

        [InjectAttribute(false)]
        DailyWelfareInfoViewData mDWIVD;

        GameObject dailyWelfareInfoPanel;

        protected override void DoPopContinue()
        {
            dailyWelfareInfoPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            dailyWelfareInfoPanel.SetActive(false);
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
            yield return ResService.LoadPrefab("legionwelfare/prefab/dailywelfareinfopanel", "DailyWelfareInfoPanel", ghost, Container);
            dailyWelfareInfoPanel = ghost.AsPrefab();

            // The view data is filled before the panel is bound to it.
            Presenter.UpdateInfo();

            DailyWelfareInfoPanel panel = dailyWelfareInfoPanel.GetComponent<DailyWelfareInfoPanel>();
            panel.BindData(mDWIVD);

            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Close();
            }).Filter((UIVisualElement catcher) =>
            {
                return catcher.ElementName == "CloseBtn";
            });
        }

        protected override void DoUnload()
        {
        }

        /// <summary>
        /// Set to false for this popup only; the other popups in this module keep the base setting.
        /// </summary>
        protected override bool ClickToClose
        {
            get
            {
                return false;
            }
        }
    }
}
