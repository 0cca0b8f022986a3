/*
 * Observable state for the write-mail panel. Init sets the panel title and creates every value.
 * Name, RawName, MailTitle and Content start empty, CanChangeName starts false, and the tips and
 * button labels take localized strings. MailWritePresenter then fills the receiver, title and
 * CanChangeName from the view's open arguments. MailWritePanel binds its labels and inputs to
 * these values.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMail.View.WriteMail
{
    class MailWriteViewData : System.BasicPanelViewData
    {
        /// <summary>
        /// Receiver text shown in the input. It is replaced when receivers are picked in the
        /// selector.
        /// </summary>
        public ObsVal<string> Name { get; private set; }
        /// <summary>
        /// Receiver passed in when the view opened. It is used for sending whenever CanChangeName
        /// is false.
        /// </summary>
        public ObsVal<string> RawName { get; private set; }
        public ObsVal<bool> CanChangeName { get; private set; }
        public ObsVal<string> MailTitle { get; private set; }
        public ObsVal<string> Content { get; private set; }
        public ObsVal<string> NameTip { get; private set; }
        public ObsVal<string> TitleTip { get; private set; }
        public ObsVal<string> CancelBtnText { get; private set; }
        public ObsVal<string> SendBtnText { get; private set; }

        protected override void Init()
        {
            // base.Init must run first because Title, assigned next, is not created in this
            // method.
            base.Init();
            Title.Value = CommonExtensions.GetLan("MAIL_WRITE_TITLE");
            Name = this.NewVal<string>(string.Empty);
            RawName = this.NewVal<string>(string.Empty);
            CanChangeName = this.NewVal<bool>(false); 
            MailTitle = this.NewVal<string>(string.Empty);
            Content = this.NewVal<string>(string.Empty);
            NameTip = this.NewVal<string>(CommonExtensions.GetLan("MAIL_RECEIVER_NAME_TIP"));
            TitleTip = this.NewVal<string>(CommonExtensions.GetLan("MAIL_TITLE_TIP"));
            CancelBtnText = this.NewVal<string>(CommonExtensions.GetLan("COMMON_CANCEL_BTN"));
            SendBtnText = this.NewVal<string>(CommonExtensions.GetLan("MAIL_WRITE_SEND_BTN_TEXT"));
        }
    }
}
