/*
 * Holds the mailbox panel's state: the title and tabs from localized text, the box and selected
 * mail type, the counter strings, and the list of row view data that MailPresenter fills.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using FF.Common.Stream;
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MMail.View
{
    class MailViewData : BasicTabbarPanelViewData
    {
        public MailViewData() : base()
        {
        }

        protected override void Init()
        {
            base.Init();

            Title.Value = CommonExtensions.GetLan("MAIL_VIEW_TITLE");

            // The tabs come from one comma-separated localized string. Their order must match
            // MailUtil.MailTypeList, because the selected tab index is used to look up the mail
            // type.
            CommonExtensions.GetLan("MAIL_VIEW_TAB_LIST").SplitByChar(',')
                .Stream().ForEach(tab => { Tabbar.AddTab(tab); });

            BoxType = NewVal(MailBoxType.PLAYER);
            SelectMailType = NewVal(MailType.LETTER);
            TotalNum = NewVal(string.Empty);
            UnreadNum = NewVal(string.Empty);
            ShowGainAllBtn = NewVal(false);
            MailListVD = NewData<ListViewData<MailInfoViewData>>();
        }

        public ObsVal<MailBoxType> BoxType { get; private set; }
        public ObsVal<MailType> SelectMailType { get; private set; }
        public ObsVal<string> TotalNum { get; private set; }
        public ObsVal<string> UnreadNum { get; private set; }
        public ObsVal<bool> ShowGainAllBtn { get; private set; }
        public ListViewData<MailInfoViewData> MailListVD { get; private set; }
    }
}
