/*
 * Holds the reading panel's state. Fixed labels come from localized text, and Update sets the
 * mail's header, box, content, button texts and flags from a Mail and its content string.
 */
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MMail.View.ReadMail
{
    class MailReadViewData : BasicPanelViewData
    {
        public MailReadViewData() : base()
        {
        }

        protected override void Init()
        {
            base.Init();

            Title.Value = CommonExtensions.GetLan("MAIL_READ_VIEW_TITLE");

            // BoxType starts as the player box and is replaced by the mail's own box in Update.
            // The presenter passes this box when deleting.
            BoxType = NewVal(MailBoxType.PLAYER);
            Content = NewVal(string.Empty);
            NameTip = NewVal(string.Empty);
            TitleTip = NewVal(CommonExtensions.GetLan("MAIL_TITLE_TIP"));
            WriteBtnText = NewVal(string.Empty);
            DeleteBtnText = NewVal(CommonExtensions.GetLan("COMMON_DELETE_BTN"));
            ContactBtnText = NewVal(CommonExtensions.GetLan("MAIL_CONTACT_BTN_TEXT"));
            ShowContactBtn = NewVal(false);
            ShowWriteBtn = NewVal(false);
            // MailVD uses the list row type, so the header fields and lock flags follow the same
            // rules as in the mailbox list.
            MailVD = NewData<MailInfoViewData>();
        }

        public ObsVal<MailBoxType> BoxType { get; private set; }
        public ObsVal<string> Content { get; private set; }
        public ObsVal<string> NameTip { get; private set; }
        public ObsVal<string> TitleTip { get; private set; }
        public ObsVal<string> WriteBtnText { get; private set; }
        public ObsVal<string> DeleteBtnText { get; private set; }
        public ObsVal<string> ContactBtnText { get; private set; }
        public ObsVal<bool> ShowContactBtn { get; private set; }
        public ObsVal<bool> ShowWriteBtn { get; private set; }
        public MailInfoViewData MailVD { get; private set; }

        public void Update(Mail mail,string content)
        {
            MailVD.Update(mail);
            BoxType.Value = mail.BoxType;
            Content.Value = content;
            ShowContactBtn.Value = mail.CanContact;
            // The write button copies the contact flag set just above, so both show only when the
            // mail can be contacted.
            ShowWriteBtn.Value = ShowContactBtn;

            // Sent mails label the name as the receiver and offer to write a new mail. All other
            // mails label the sender and offer a reply.
            if (mail.Type == MailType.SEND)
            {
                NameTip.Value = CommonExtensions.GetLan("MAIL_RECEIVER_NAME_TIP");
                WriteBtnText.Value = CommonExtensions.GetLan("MAIL_WRITE_BTN_TEXT");
            }
            else
            {
                NameTip.Value = CommonExtensions.GetLan("MAIL_SEND_NAME_TIP");
                WriteBtnText.Value = CommonExtensions.GetLan("MAIL_REPLY_BTN_TEXT");
            }
        }
    }
}
