/*
 * Builds the report panel by loading its prefab and binding the injected MailReportViewData, with
 * no click handlers of its own. Enter and exit animate the container, and continue sets the panel
 * object active.
 */
using Assets.Src.SG.System;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using UnityEngine;

namespace Assets.Src.SG.M.MMail.View.ReportMail
{
    class MailReportView : BasicPanelView<MailReportPresenter>
    {
        [Inject] MailReportViewData mViewData;

        public MailReportView() : base() { }

        protected override FF.Event.Observable.ObsVal<string> PanelTitle { get { return mViewData.Title; } }

        GameObject mPanel;

        protected override global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();

            yield return ResService.LoadPrefab("mail/prefab/mailreportpanel", "MailReportPanel", mGhost, Container, true);

            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<MailReportPanel>().BindData(mViewData);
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

        /// <summary>
        /// Pausing leaves the panel object as it is, while DoContinuePanel sets it active.
        /// </summary>
        protected override void DoPausePanel()
        {
        }

        protected override void DoUnloadPanel()
        {
        }
    }
}
