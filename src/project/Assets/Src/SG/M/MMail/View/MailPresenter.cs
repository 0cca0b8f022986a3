/*
 * Drives the mailbox panel: it keeps the selected tab and mail type in MailViewData, rebuilds the
 * list and counters from the mail service, and turns user actions into service calls on the
 * current box. OnViewLoad picks the opening tab. OnViewActivated subscribes to mailbox changes
 * before requesting the box, and each change re-runs the list refresh as a job. Bulk actions read
 * the current tab through MailStream, which filters the box's mails by the selected type on every
 * access.
 */
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
namespace Assets.Src.SG.M.MMail.View
{
    class MailPresenter : Presenter
    {
        [Inject] private MailViewData mViewData;
        [Inject] private MailService mMailService;
        [Inject] private MailEventGroup mMailEG;
        [Inject] private PlayerService mPlayerService;

        public MailPresenter() : base() { }

        // user operations

        public void SelectTab(int index)
        {
            mViewData.SelectTab(index);
            // The tab index also indexes MailUtil.MailTypeList, so the tab order must match that
            // list.
            mViewData.SelectMailType.Value = MailUtil.MailTypeList[index];
            UpdateVD();
        }

        // vd method

        void UpdateVD()
        {
            DoUpdateVD().RunAsJob();
        }

        /// <summary>
        /// The counts and the list come from separate MailStream reads. With 5 mails of the
        /// selected type, 2 of them unread, the total shows 5 in green and the unread count shows 2
        /// in red.
        /// </summary>
        global::System.Collections.Generic.IEnumerator<FF.Worker.Yieldable> DoUpdateVD()
        {
            var mailList = MailStream.ToList();
            mViewData.TotalNum.Value = CommonExtensions.GetLan("MAIL_VIEW_TOTAL_MAIL_NUM")
                .Formatx(((int)mailList.Count).ToString().FormatGreen());

            mViewData.UnreadNum.Value = CommonExtensions.GetLan("MAIL_VIEW_UNREAD_MAIL_NUM")
                .Formatx(((int)MailStream.Filter(mail => mail.IsUnread).ToList().Count).ToString().FormatRed());

            // The gain-all button shows only on the award tab.
            mViewData.ShowGainAllBtn.Value = mViewData.SelectMailType.Value == MailType.AWARD;

            // Each row's MailInfoViewData is filled from its mail through Update.
            yield return mViewData.MailListVD.RefreshDataListAsync(mailList, (mailVD, mail) =>
                {
                    mailVD.Update(mail);
                });
        }

        Stream<Mail> MailStream
        {
            get
            {
                return mMailService.GetMailBox(mViewData.BoxType).MailStream
                    .Filter(mail => mail.Type == mViewData.SelectMailType);
            }
        }

        public void ReadAll()
        {
            // Nothing is sent when the tab has no unread mail. Otherwise the unread IDs go as one
            // string with commas between them.
            if (MailStream.MatchAny(i => i.IsUnread))
            {
                mMailService.ReadAll(mViewData.BoxType,
                    MailStream.Filter(i => i.IsUnread).Map(i => i.ID).ToList().ToString(","));
            }
        }

        public void GainAll()
        {
            // Appendices are requested only when some mail on the tab is not yet gained, and then
            // only for those mails.
            if (MailStream.MatchAny(i => !i.Gained))
            {
                mMailService.GainAppendix(mViewData.BoxType,
                    MailStream.Filter(i => !i.Gained).Map(i => i.ID).ToList().ToString(","));
            }
        }

        public void WriteMail()
        {
            ViewFacade.OpenWriteMail(string.Empty, string.Empty, true);
        }

        public void ClearAllMail()
        {
            // On the report tab only unlocked reports are deleted, and no prompt opens when there
            // are none. Other tabs always prompt.
            if (mViewData.SelectMailType.Value == MailType.REPORT)
            {
                var mails = MailStream.Filter(i => !i.Locked);
                if (mails.Count() > 0)
                {
                    ViewFacade.OpenNormalConfirmBox(
                        CommonExtensions.GetLan("MAIL_VIEW_DELETE_ALL_UNLOCK_MAIL_PROMPT"),
                        () => { ConfirmDeleteMails(mails); });
                }
            }
            else
            {
                // MailStream is read when the confirm callback runs, so the deletion uses the tab
                // that is selected at that moment.
                ViewFacade.OpenNormalConfirmBox(
                    CommonExtensions.GetLan("MAIL_VIEW_DELETE_ALL_MAIL_PROMPT"),
                    () => { ConfirmDeleteMails(MailStream); });
            }
        }

        void ConfirmDeleteMails(Stream<Mail> mails)
        {
            var str = mails.Map(mail => mail.ID).ToList().ToString(",");
            mMailService.DeleteAllMail(mViewData.BoxType, str);
        }

        public void OpenMail(MailInfoViewData vd)
        {
            mMailService.ReadAndOpenMail(mViewData.BoxType, vd.MailID);
        }

        public void LockMail(MailInfoViewData vd)
        {
            mMailService.LockMail(mViewData.BoxType, vd.MailID);
        }

        public void UnlockMail(MailInfoViewData vd)
        {
            mMailService.UnlockMail(mViewData.BoxType, vd.MailID);
        }

        // overrides

        public override void OnViewLoad(object[] args)
        {
            base.OnViewLoad(args);

            // args[0] must be a MailType listed in MailUtil.MailTypeList, since its index selects
            // the tab.
            SelectTab(MailUtil.MailTypeList.IndexOf((MailType)args[0]));
        }

        public override void OnViewActivated()
        {
            base.OnViewActivated();

            // The handler is added before the request, so a mailbox change raised once the request
            // completes refreshes the list.
            mMailEG.OnMailBoxChanged.AddHandler(OnMailBoxChange);

            RequestMailBox();
        }

        void RequestMailBox()
        {
            mMailService.RequestMailBox(mViewData.BoxType);
        }

        void OnMailBoxChange()
        {
            UpdateVD();
        }

        public override void OnViewDeactivate()
        {
            base.OnViewDeactivate();

            // This removal pairs with OnViewActivated, so repeated activations do not stack
            // handlers and an inactive view stops refreshing.
            mMailEG.OnMailBoxChanged.RemoveHandler(OnMailBoxChange);
        }
    }
}
