/*
 * Holds one mail's display state as observable values, so a bound list row or read panel can react
 * when they change. Init creates every value with a default. Update overwrites all of them from a
 * Mail, including button flags worked out from the mailbox type, mail type and lock state. The
 * same type serves as a row in the mail list and as the header of the read panel.
 */
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MMail.View
{
    class MailInfoViewData : ViewData
    {
        public MailInfoViewData() : base()
        {
        }

        protected override void Init()
        {
            MailID = NewVal(0L);
            Title = NewVal(string.Empty);
            SenderName = NewVal(string.Empty);
            ReceiverName = NewVal(string.Empty);
            Time = NewVal(string.Empty);
            Unread = NewVal(false);
            Type = NewVal(MailType.LETTER);
            ContacterID = NewVal(0L);
            IsSend = NewVal(false);
            ShowInfoBtn = NewVal(true);
            ShowLockBtn = NewVal(false);
            ShowUnlockBtn = NewVal(false);
        }

        public ObsVal<long> MailID { get; private set; }
        public ObsVal<MailType> Type { get; private set; }
        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> SenderName { get; private set; }
        public ObsVal<string> ReceiverName { get; private set; }
        public ObsVal<long> ContacterID { get; private set; }
        public ObsVal<string> Time { get; private set; }
        public ObsVal<bool> Unread { get; private set; }
        public ObsVal<bool> IsSend { get; private set; }
        public ObsVal<bool> ShowInfoBtn { get; private set; }
        public ObsVal<bool> ShowLockBtn { get; private set; }
        public ObsVal<bool> ShowUnlockBtn { get; private set; }

        /// <summary>
        /// Update must run after Init, since it writes into the values Init creates. Every field is
        /// overwritten, so a reused row keeps nothing from its previous mail.
        /// </summary>
        public void Update(Mail mail)
        {
            MailID.Value = mail.ID;
            Type.Value = mail.Type;
            Title.Value = mail.TextContent.Title;
            SenderName.Value = MailUtil.GetSenderName(mail);
            ReceiverName.Value = MailUtil.GetReceiverName(mail);
            Time.Value = mail.Time.FormatTimeSpan_MDHM();
            Unread.Value = mail.IsUnread;
            ContacterID.Value = mail.ContacterID;
            // IsSend is true only for mails of type SEND and false for every other type.
            IsSend.Value = mail.Type == MailType.SEND;
            // For a report in the player box, the info button is hidden and exactly one of lock or
            // unlock shows. A locked report gives Info false, Lock true and Unlock false. Any
            // other mail gives Info true and both lock flags false.
            ShowInfoBtn.Value = !(mail.BoxType == MailBoxType.PLAYER && mail.Type == MailType.REPORT);
            ShowLockBtn.Value = mail.BoxType == MailBoxType.PLAYER && mail.Type == MailType.REPORT && mail.Locked;
            ShowUnlockBtn.Value = mail.BoxType == MailBoxType.PLAYER && mail.Type == MailType.REPORT && !mail.Locked;
        }
    }

}
