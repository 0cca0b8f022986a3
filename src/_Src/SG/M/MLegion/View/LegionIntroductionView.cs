/*
 * Shows the legion introduction popup: DoPopLoad loads the panel prefab under Container and wires
 * four buttons by element name. Three of the buttons forward to the presenter and one closes the
 * view. Clicking outside does not close it, enter and exit just animate Container, and pause and
 * continue toggle the loaded panel.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.Worker;
    using global::System.Collections.Generic;
    using global::System;
    using UnityEngine.EventSystems;
    using UnityEngine;
    #endregion

    class LegionIntroductionView : BasicPopView<LegionIntroductionPresenter>
    {
        /// <summary>
        /// Disabled, so CloseBtn or a successful presenter action is the only way out.
        /// </summary>
        protected override Boolean ClickToClose { get { return false; } }

        protected override void DoPopContinue()
        {
            legionIntroductionPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionIntroductionPanel.SetActive(false);
        }

        protected override IEnumerator<Yieldable> DoEnter(object[] args)
        {
            yield return Container.Appear(AppearType.NONE);
        }

        protected override IEnumerator<Yieldable> DoExit()
        {
            yield return Container.Disappear();
        }

        /// <summary>
        /// Null until DoPopLoad finishes; pause and continue use it without a check.
        /// </summary>
        GameObject legionIntroductionPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("legion/prefab/legionintroductionpanel", "LegionIntroductionPanel", ghost, Container);
            legionIntroductionPanel = ghost.AsPrefab();

            //领取福利
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.GainAward();
                return;
            }).Filter((catcher) => catcher.ElementName == "GainBtn");
            //加入军团
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // 0 and 1 select which screen OpenLegionCreate shows; the presenter refuses both
                // if the player already has a legion.
                Presenter.OpenCreateLegion(0);
                return;
            }).Filter((catcher) => catcher.ElementName == "JoinBtn");
            //创建军团
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.OpenCreateLegion(1);
                return;
            }).Filter((catcher) => catcher.ElementName == "CreateBtn");
            //关闭
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Close();
                return;
            }).Filter((catcher) => catcher.ElementName == "CloseBtn");
        }

        /// <summary>
        /// Nothing is released here; the handlers and the panel are not torn down by this view.
        /// </summary>
        protected override void DoUnload()
        {
        }
    }
}
