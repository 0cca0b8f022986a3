/*
 * Panel view for composing a mail. DoLoadPanel loads the mail-write prefab into the container and
 * binds it to the injected view data. It then routes SendBtn to the presenter's SendMail,
 * SelectBtn to SelectReceiver and CancelBtn to Close. The panel title follows the view data's
 * observable Title. Enter and exit play the container's appear and disappear. Pause and continue
 * toggle the loaded panel, which exists only after loading finishes.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MMail.View.WriteMail;

namespace Assets.Src.SG.M.MMail.View.WriteMail
{
    class MailWriteView : System.BasicPanelView<MailWritePresenter>
    {
        [Inject(false)]
        MailWriteViewData mViewData;
        UnityEngine.GameObject mPanel;

        /// <summary>
        /// Title is set to the localized write-mail title in MailWriteViewData.Init.
        /// </summary>
        protected override ObsVal<string> PanelTitle => mViewData.Title;

        protected override IEnumerator<Yieldable> DoLoadPanel(object[] args)
        {
            var mGhost = NewResGhost();
            yield return ResService.LoadPrefab("mail/prefab/mailwritepanel", "MailWritePanel", mGhost, Container, true);
            mPanel = mGhost.AsPrefab();
            mPanel.GetComponent<MailWritePanel>().BindData(mViewData);

            UIEvent.onClick.AddHandler(() => Presenter.SendMail()).Filter(catcher => catcher.ElementName == "SendBtn");
            UIEvent.onClick.AddHandler(() => Close()).Filter(catcher => catcher.ElementName == "CancelBtn");
            // The presenter ignores this click unless CanChangeName is true.
            UIEvent.onClick.AddHandler(() => Presenter.SelectReceiver()).Filter(catcher => catcher.ElementName == "SelectBtn");
        }

        protected override void DoContinuePanel() => mPanel.SetActive(true);

        protected override IEnumerator<Yieldable> DoEnterPanel(object[] args)
        {
            yield return Container.Appear();
        }

        protected override IEnumerator<Yieldable> DoExitPanel()
        {
            yield return Container.Disappear();
        }

        protected override void DoPausePanel() => mPanel.SetActive(false);

        protected override void DoUnloadPanel()
        {
        }
    }
}
