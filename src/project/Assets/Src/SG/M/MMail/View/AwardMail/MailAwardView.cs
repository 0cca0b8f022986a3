/*
 * Unity panel for an award mail. DoLoadPanel loads the MailAwardPanel prefab into the container,
 * binds it to the injected view data and routes clicks on GainBtn and DeleteBtn to the presenter.
 * Pause and continue hide and show the loaded panel object, while enter and exit play the
 * container's appear and disappear. The panel title is read from the view data's Title.
 */
using Assets.Src.SG.System;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using UnityEngine;

namespace Assets.Src.SG.M.MMail.View.AwardMail
{
    class MailAwardView : BasicPanelView<MailAwardPresenter>
    {
        [Inject] MailAwardViewData mViewData;

        public MailAwardView() : base() { }

        protected override FF.Event.Observable.ObsVal<string> PanelTitle { get { return mViewData.Title; } }

        GameObject mPanel;

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();

            yield return ResService.LoadPrefab("mail/prefab/mailawardpanel", "MailAwardPanel", mGhost, Container, true);

            // mPanel is assigned only here, so pause and continue depend on this load having
            // finished first.
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<MailAwardPanel>().BindData(mViewData);

            // Each click handler is filtered by element name, so a click on any other element
            // triggers neither Gain nor DeleteMail.
            UIEvent.onClick.AddHandler(() => { Presenter.Gain(); }).
                Filter(catcher => catcher.ElementName == "GainBtn");

            UIEvent.onClick.AddHandler(() => { Presenter.DeleteMail(); }).
                Filter(catcher => catcher.ElementName == "DeleteBtn");
        }

        protected override void DoContinuePanel()
        {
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
