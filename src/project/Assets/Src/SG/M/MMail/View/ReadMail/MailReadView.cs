/*
 * Builds the mail reading panel. It loads its prefab, binds MailReadViewData, and routes the
 * write, delete, contact and link events to MailReadPresenter or ViewFacade. Pause and continue
 * toggle the panel object, while enter and exit animate the container.
 */
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using UnityEngine;

namespace Assets.Src.SG.M.MMail.View.ReadMail
{
    class MailReadView : BasicPanelView<MailReadPresenter>
    {
        [Inject] MailReadViewData mViewData;

        public MailReadView() : base() { }

        protected override FF.Event.Observable.ObsVal<string> PanelTitle { get { return mViewData.Title; } }

        GameObject mPanel;

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();

            yield return ResService.LoadPrefab("mail/prefab/mailreadpanel", "MailReadPanel", mGhost, Container, true);

            mPanel = mGhost.AsPrefab();
            // Binding needs the loaded prefab, so it follows the yield above.
            mPanel.GetComponent<MailReadPanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler(() => { Presenter.WriteMail(); }).
                Filter(catcher => catcher.ElementName == "WriteBtn");

            UIEvent.onClick.AddHandler(() => { Presenter.DeleteMail(); }).
                Filter(catcher => catcher.ElementName == "DeleteBtn");

            // The contact button opens player info for the mail's ContacterID, with MAIL as the
            // open type.
            UIEvent.onClick.AddHandler<UIVisualElement, UnityEngine.EventSystems.PointerEventData>((element, data) => { ViewFacade.OpenCommonPlayerInfo(mViewData.MailVD.ContacterID, PlayerInfoOpenType.MAIL); }).
                Filter(catcher => catcher.ElementName == "ContactBtn");

            // Only the link parameter string is forwarded; the element and its data are ignored.
            UIEvent.onHrefClick.AddHandler<UIVisualElement, string, object>((element,paramList,vd) => { Presenter.OnHrefClick(paramList); });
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
            // Pausing hides the panel without unloading it, so DoContinuePanel can show it again.
            mPanel.SetActive(false);
        }

        protected override void DoUnloadPanel()
        {

        }
    }
}
