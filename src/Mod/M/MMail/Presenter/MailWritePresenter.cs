/*
 * Drives the write-mail panel. OnViewLoad copies receiver, title and editability from the open
 * arguments and listens for mail-receiver selections. OnViewUnload stops listening. SendMail
 * refuses a blank receiver or blank content with a prompt. Otherwise it runs DoSendMail as a job,
 * which sends through the remote service and, on success, prompts and closes the view.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.Server.Service;
using static Assets.Src.SG.System.ServerService;
using FF.IOC.Injection;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMail.View.WriteMail
{
    class MailWritePresenter : Presenter
    {
        [Inject(false)]
        MailWriteViewData mViewData;
        [Inject(false)]
        MailService mMailService;
        [Inject(false)]
        MailRemoteService mMailRS;
        [Inject(false)]
        CommonEventGroup mCommonEG;

        public void SendMail()
        {
            if(mViewData.Name.Value.IsBlank())
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("MAIL_WRITE_NAME_BLANK_PROMPT"));
            else if(mViewData.Content.Value.IsBlank())
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("MAIL_WRITE_CONTENT_BLANK_PROMPT"));
            else
                JobCenter.Ins.RunJob(DoSendMail());
        }

        IEnumerator<Yieldable> DoSendMail()
        {
            // A fixed receiver is sent to RawName, the name captured at load. An editable one uses
            // the current Name.
            var name = (string)(!mViewData.CanChangeName ? mViewData.RawName : mViewData.Name);

            var result = mMailRS.SendMail(name, mViewData.MailTitle, mViewData.Content);
            yield return result;
            // On failure nothing happens here and the panel stays open with its input intact.
            if (result.Succeed)
            {
                ViewFacade.OpenPrompt(CommonExtensions.GetLan("MAIL_WRITE_SEND_SUCCESS_PROMPT"));
                CloseView();
            }
        }

        public void SelectReceiver()
        {
            // The selector opens only when the receiver is editable, matching the name input's
            // interactable binding.
            if (mViewData.CanChangeName)
                ViewFacade.OpenSelectMailReceiver();
        }

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            // args must hold a string name, a string title and a bool editability flag, in that
            // order; missing or mistyped entries throw.
            mViewData.Name.Value = (string)args[0];
            mViewData.RawName.Value = mViewData.Name;
            mViewData.MailTitle.Value = (string)args[1];
            mViewData.CanChangeName.Value = (bool)args[2];
            // Select-player events serve other pickers too, so the filter keeps only MAIL_RECEIVER
            // selections.
            mCommonEG.onSelectPlayer.AddHandler(OnSelectMailReceiver).Filter((source, type) => type == SelectPlayerType.MAIL_RECEIVER);
        }

        void OnSelectMailReceiver(Presenter source, SelectPlayerType type, IList<long> playerIDList, IList<string> playerNameList)
        {
            // Only the names are used, formatted into one string with a comma separator, and the
            // player IDs are ignored.
            mViewData.Name.Value = playerNameList.ToString(",");
        }

        public override void OnViewUnload()
        {
            base.OnViewUnload();
            mCommonEG.onSelectPlayer.RemoveHandler(OnSelectMailReceiver);
        }
    }
}
