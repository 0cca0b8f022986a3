/*
 * Shows the member detail popup. DoPopLoad loads the panel prefab under Container, hands the
 * member passed as args[0] to the presenter, and then binds the injected LegionMemberCheckViewData
 * to the panel. Eight click handlers, filtered by element name, forward to presenter actions or
 * close the view. Enter and exit animate Container, and pause and continue toggle the loaded
 * panel.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.SG.M.MLegion.Domain;
    using Assets.Src.SG.System;
    using Assets.Src.SG.System.Visual;
    using FF.IOC.Injection;
    using FF.Worker;
    using global::System.Collections.Generic;
    using global::System;
    using UnityEngine.EventSystems;
    using UnityEngine;
    #endregion

    class LegionMemberCheckView : BasicPopView<LegionMemberCheckPresenter>
    {
        /// <summary>
        /// Bound to the panel in DoPopLoad, while the presenter writes into its own injected
        /// LegionMemberCheckViewData.
        /// </summary>
        [Inject(false)]
        LegionMemberCheckViewData mLMCVD;

        protected override void DoPopContinue()
        {
            legionMemberCheckPanel.SetActive(true);
        }

        protected override void DoPopPause()
        {
            legionMemberCheckPanel.SetActive(false);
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
        GameObject legionMemberCheckPanel;

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            ResGhost ghost = NewResGhost();
            yield return ResService.LoadPrefab("legion/prefab/legionmembercheckpanel", "LegionMemberCheckPanel", ghost, Container);
            legionMemberCheckPanel = ghost.AsPrefab();

            // args[0] must be a LegionMember; UpdateInfo runs before the panel is bound, so the
            // binding starts from the filled values.
            Presenter.UpdateInfo((LegionMember)args[0]);

            LegionMemberCheckPanel panel = legionMemberCheckPanel.GetComponent<LegionMemberCheckPanel>();
            panel.BindData(mLMCVD);
            //添加好友
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // In the presenter, no visibility flag covers this button, unlike chat or mail.
                Presenter.AddFriend();
                return;
            }).Filter((catcher) => catcher.ElementName == "FriendBtn");

            //聊天
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Chat();
                return;
            }).Filter((catcher) => catcher.ElementName == "ChatBtn");


            //升职
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Requests promotion to chief through a confirm box.
                Presenter.UpgradeJob();
                return;
            }).Filter((catcher) => catcher.ElementName == "UpgradePositionBtn");

            //调整
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.Arrange();
                return;
            }).Filter((catcher) => catcher.ElementName == "ArrangeBtn");

            //踢出
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Opens a confirm box first; the popup closes only after the kick-out call
                // completes.
                Presenter.KickOut();
                return;
            }).Filter((catcher) => catcher.ElementName == "KickOutBtn");

            //禅让
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                Presenter.TransferCheif();
                return;
            }).Filter((catcher) => catcher.ElementName == "TransferBtn");

            //退出军团
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Opens either the dismiss popup or a quit confirm box, depending on whether the
                // player is chief.
                Presenter.ExitLegion();
                return;
            }).Filter((catcher) => catcher.ElementName == "ExitBtn");

            //关闭
            UIEvent.onClick.AddHandler((UIVisualElement catcher, PointerEventData eventData) =>
            {
                // Closes directly without going through the presenter.
                Close();
                return;
            }).Filter((catcher) => catcher.ElementName == "CloseBtn");
        }

        protected override void DoUnload()
        {
        }
    }
}
