/*
 * Handles actions on one opened mail: replying, deleting after confirmation, and turning links in
 * the content into operations.
 */
using Assets.Src.SG.System;
using Assets.Src.SG.M.MTextContent;
using Assets.Src.SG.M.MOperation;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MMail.View.ReadMail
{
    class MailReadPresenter : Presenter
    {
        [Inject] private MailReadViewData mViewData;
        [Inject] private MailService mMailService;
        [Inject] private TextContentService mTextContentService;
        [Inject] private OperationService mOperationService;

        public MailReadPresenter() : base() { }

        public void WriteMail()
        {
            // The new mail is addressed to the shown sender with the title prefixed, so a mail
            // titled Hello gives re:Hello. This view then closes.
            ViewFacade.OpenWriteMail(mViewData.MailVD.SenderName, "re:" + mViewData.MailVD.Title, true);
            CloseView();
        }

        public void DeleteMail()
        {
            // The mail is deleted and the view closed only after the user confirms.
            ViewFacade.OpenNormalConfirmBox(
                CommonExtensions.GetLan("MAIL_VIEW_DELETE_ONE_MAIL_PROMPT"),
                () => { mMailService.DeleteMail(mViewData.BoxType, mViewData.MailVD.MailID.Value); CloseView(); });
        }

        public void OnHrefClick(string paramStr)
        {
            // Link parameters arrive as one comma-separated string and are split into the
            // operation's arguments.
            mOperationService.DoOperation(paramStr.SplitByChar(','));
        }

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            // args[0] must be the Mail and args[1] its content text.
            mViewData.Update((Domain.Mail)args[0], (string)args[1]);
        }
    }
}
