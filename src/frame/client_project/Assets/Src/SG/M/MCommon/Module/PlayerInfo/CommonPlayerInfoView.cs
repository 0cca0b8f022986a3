/*
 * Loads the player-info panel prefab, binds it to the injected CommonPlayerInfoViewData and
 * forwards each named button's click to the matching CommonPlayerInfoPresenter method. After
 * loading, the pop lifecycle toggles the panel's active state on pause and continue. On enter and
 * exit it plays the container's appear and disappear.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using FF.Event;
using UnityEngine;

namespace Assets.Src.SG.M.MCommon.PlayerInfo
{
    class CommonPlayerInfoView : BasicPopView<CommonPlayerInfoPresenter>
    {
        [Inject] private CommonPlayerInfoViewData mViewData;

        private GameObject mPanel;

        protected override bool ClickToClose
        {
            // Returns false to the base pop view; closing is wired to the CloseBtn handler below.
            get { return false; }
        }

        protected override IEnumerator<Yieldable> DoPopLoad(object[] args)
        {
            var mGhost = NewResGhost();

            // Suspends until the prefab is loaded into the container; mPanel is assigned only
            // after this, so pause and continue assume loading has finished.
            yield return ResService.LoadPrefab("common/prefab/commonplayerinfopanel", "CommonPlayerInfoPanel", mGhost, Container);

            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<CommonPlayerInfoPanel>().BindData(mViewData);


            // Each handler is registered for every click and its filter keeps only clicks whose
            // element name matches, so these strings must equal the prefab's button names exactly.
            UIEvent.onClick.AddHandler(() => {
                Close();
            }).Filter((UIVisualElement catcher) => {
                return catcher.ElementName == "CloseBtn";
            });



            // Dispatch goes by element name alone; which buttons are visible is decided by the
            // bound view data, not checked here.
            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.AddFriend();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "FriendBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.DeleteFriend();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "DeleteFriendBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.WriteMail();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "WriteBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.OpenChat();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "ChatBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.Shield();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "ShieldBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.Mark();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "MarkBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.Check();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "CheckBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.Attack();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "AttackBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.Station();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "StationBtn");

            UIEvent.onClick.AddHandler(() =>
            {
                Presenter.EnterCity();
            }).Filter((UIVisualElement catcher) => catcher.ElementName == "EnterCityBtn");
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
            // Hides the panel instead of destroying it, so DoPopContinue can show the same
            // instance again.
            mPanel.SetActive(false);
        }

        protected override void DoUnload()
        {

        }
    }
}
