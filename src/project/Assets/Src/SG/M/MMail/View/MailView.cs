/*
 * Builds the mailbox panel. DoLoadPanel loads the prefab, binds it to the injected MailViewData,
 * and routes clicks on named UI elements to MailPresenter or ViewFacade. Rows pass their
 * MailInfoViewData through the clicked element, so the presenter acts on that row's mail. Pause
 * and continue toggle the loaded panel object, while enter and exit animate the container.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MMail.View
{
    class MailView : BasicPanelView<MailPresenter>
    {
        [Inject] MailViewData mViewData;

        public MailView() : base() { }

        protected override FF.Event.Observable.ObsVal<string> PanelTitle { get { return mViewData.Title; } }

        GameObject mPanel;

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();

            yield return ResService.LoadPrefab("mail/prefab/mailpanel", "MailPanel", mGhost, Container, true);

            mPanel = mGhost.AsPrefab();
            // Binding needs the prefab instance, so it waits until the load above has yielded.
            mPanel.GetComponent<MailPanel>().BindData(mViewData);

            // The selected tab index goes straight to the presenter, which maps it to a mail type.
            UIEvent.onTabSelected.AddHandler<UIVisualElement, int>((element,index) => { Presenter.SelectTab(index); });

            // The info button and the row itself both open the mail.
            UIEvent.onClick.AddHandler<UIVisualElement, UnityEngine.EventSystems.PointerEventData>((element, data) => { Presenter.OpenMail(element.GetData<MailInfoViewData>()); }).
                Filter(catcher => catcher.ElementName == "InfoBtn");

            UIEvent.onClick.AddHandler<UIVisualElement, UnityEngine.EventSystems.PointerEventData>((element, data) => { Presenter.OpenMail(element.GetData<MailInfoViewData>()); }).
                Filter(catcher => catcher.ElementName == "MailItem");

            UIEvent.onClick.AddHandler(() => { Presenter.ClearAllMail(); }).
                Filter(catcher => catcher.ElementName == "DeleteBtn");

            UIEvent.onClick.AddHandler(() => { Presenter.ReadAll(); }).
                Filter(catcher => catcher.ElementName == "ReadAllBtn");

            UIEvent.onClick.AddHandler(() => { Presenter.GainAll(); }).
                Filter(catcher => catcher.ElementName == "GainAllBtn");

            UIEvent.onClick.AddHandler(() => { ViewFacade.OpenFriend(); }).
                Filter(catcher => catcher.ElementName == "FriendBtn");

            UIEvent.onClick.AddHandler(() => { Presenter.WriteMail(); }).
                Filter(catcher => catcher.ElementName == "WriteBtn");

            // Clicking LockBtn unlocks and clicking UnlockBtn locks. MailInfoViewData sets
            // ShowLockBtn only for locked player reports and ShowUnlockBtn only for unlocked ones,
            // which fits this pairing.
            AddUIClickHandler("LockBtn", element => { Presenter.UnlockMail(element.GetData<MailInfoViewData>()); });
            AddUIClickHandler("UnlockBtn", element => { Presenter.LockMail(element.GetData<MailInfoViewData>()); });
        }

        protected override void DoContinuePanel()
        {
            // mPanel is set only in DoLoadPanel, so continuing and pausing need a finished load.
            mPanel.SetActive(true);
        }

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel()
        {
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
