/*
 * Observable state for the award-mail panel. Init creates every value with a default or a
 * localized label. Update copies a mail's box type, ID and title, the given content and the award
 * list. UpdateGained derives the gain button's enabled flag and its label. The presenter calls
 * Update on load and calls UpdateGained when an appendix gain succeeds.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMail.View.AwardMail
{
    class MailAwardViewData : BasicPanelViewData
    {
        public MailAwardViewData() : base()
        {
        }

        protected override void Init()
        {
            base.Init();

            Title.Value = CommonExtensions.GetLan("MAIL_READ_VIEW_TITLE");

            BoxType = NewVal(MailBoxType.PLAYER);
            // MailID starts at 0 and BoxType starts at PLAYER until Update supplies real values.
            MailID = NewVal(0L);
            MailTitle = NewVal(string.Empty);
            Content = NewVal(string.Empty);
            AwardTitle = NewVal(CommonExtensions.GetLan("REPORT_REWARD_TITLE"));
            GainTip = NewVal(CommonExtensions.GetLan("MAIL_AWARD_VIEW_GAIN_TIP"));
            CanGain = NewVal(false);
            GainBtnText = NewVal(string.Empty);
            AwardList = NewData<ListViewData<AwardGridViewData>>();
        }

        public ObsVal<MailBoxType> BoxType { get; private set; }
        public ObsVal<long> MailID { get; private set; }
        public ObsVal<string> MailTitle { get; private set; }
        public ObsVal<string> Content { get; private set; }
        public ObsVal<string> AwardTitle { get; private set; }
        public ObsVal<string> GainTip { get; private set; }
        public ObsVal<bool> CanGain { get; private set; }
        public ObsVal<string> GainBtnText { get; private set; }
        public ListViewData<AwardGridViewData> AwardList { get; private set; }

        public void Update(Mail mail, string content, IList<Award> awardList)
        {
            BoxType.Value = mail.BoxType;
            MailID.Value = mail.ID;
            MailTitle.Value = mail.TextContent.Title;
            Content.Value = content;
            // Each Award is pushed into one grid item through that item's own Update callback.
            AwardList.RefreshDataList(awardList, (vd, award) => vd.Update(award));
            // A mail with no awards counts as gained. For example, Gained=false with an empty list
            // still gives CanGain=false and the gained button text.
            UpdateGained(mail.Gained || awardList.IsBlank());
        }

        public void UpdateGained(bool gained)
        {
            // CanGain is always the inverse of gained, and the label switches between the gained
            // and the ungained localization keys.
            CanGain.Value = !gained;
            GainBtnText.Value = CommonExtensions.GetLan(gained ? "COMMON_REWARD_GAINED_BTN_TEXT" : "COMMON_REWARD_BTN_TEXT");
        }
    }
}
