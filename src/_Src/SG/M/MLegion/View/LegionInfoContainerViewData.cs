/*
 * Observable state for the legion info screen. It holds a tab bar with four localized tab titles,
 * a content-visibility model for those tabs, text fields for the legion's summary and an
 * edit-button flag. It also keeps separate lists for members, member donations and applicants.
 * Everything starts empty or at its default in Init and is filled in by other code.
 */
namespace Assets.Src.SG.M.MLegion.View
{
    #region Imports
    using Assets.Src.Core.Common;
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCommon.ScrollView;
    using Assets.Src.SG.M.MCommon.Tabbar;
    using FF.Event.Observable;
    using global::System;
    using global::System.Collections.Generic;
    #endregion

    class LegionInfoContainerViewData : ViewData
    {
        public TabbarViewData Tabbar { get; private set; }
        public TabbarContentViewData ContentVisible { get; private set; }
        public ObsVal<String> Name { get; private set; }
        public ObsVal<String> ChairMan { get; private set; }
        public ObsVal<String> Rank { get; private set; }
        public ObsVal<String> Level { get; private set; }
        public ObsVal<String> MemberNum { get; private set; }
        public ObsVal<String> BuildInfo { get; private set; }
        public ObsVal<String> AcceptType { get; private set; }
        public ObsVal<String> JoinDemand { get; private set; }
        public ObsVal<String> Notice { get; private set; }
        public ObsVal<bool> ShowEditBtn { get; private set; }
        public ObsVal<String> exitBtnInfo { get; private set; }
        public ListViewData<LegionMemberItemViewData> LegionMemberList { get; private set; }
        public ListViewData<LegionMemberItemViewData> LegionMemberDonateList { get; private set; }
        public ListViewData<LegionApplicantItemViewData> legionApplicantList { get; private set; }
        public ObsVal<Boolean> HasNoneApplicant { get; private set; }

        protected override void Init()
        {
            this.Tabbar = NewData<TabbarViewData>();
            // The order of these keys is the order in which tabs are added to the tab bar.
            List<String> tabNames = new List<String>()
            {
                ((String)Local.Ins["LEGION_LEGIONVIEW_INFO_TAB_1"]),
                ((String)Local.Ins["LEGION_LEGIONVIEW_INFO_TAB_2"]),
                ((String)Local.Ins["LEGION_LEGIONVIEW_INFO_TAB_3"]),
                ((String)Local.Ins["LEGION_LEGIONVIEW_INFO_TAB_4"])
            };
            // Titles are read once in Init; changing the language later does not rename the tabs
            // here.
            foreach (var name in tabNames)
            {
                this.Tabbar.AddTab(name);

            }
            this.ContentVisible = NewData<TabbarContentViewData>();
            Name = NewVal(String.Empty);
            ChairMan = NewVal(String.Empty);
            Rank = NewVal(String.Empty);
            Level = NewVal(String.Empty);
            MemberNum = NewVal(String.Empty);
            BuildInfo = NewVal(String.Empty);
            AcceptType = NewVal(String.Empty);
            JoinDemand = NewVal(String.Empty);
            Notice = NewVal(String.Empty);
            exitBtnInfo = NewVal(String.Empty);
            // The edit button starts visible, unlike the text fields, which start empty.
            ShowEditBtn = NewVal(true);
            // Both member lists use LegionMemberItemViewData but are separate instances, so
            // filling one leaves the other untouched.
            LegionMemberList = NewData<ListViewData<LegionMemberItemViewData>>();
            LegionMemberDonateList = NewData<ListViewData<LegionMemberItemViewData>>();
            legionApplicantList = this.NewData<ListViewData<LegionApplicantItemViewData>>();
            // Starts false even though the applicant list begins empty, so code that fills the
            // list must also set this flag.
            HasNoneApplicant = this.NewVal(false);
        }
    }
}
