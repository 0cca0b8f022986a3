/*
 * Holds the observable state behind the OS rank panel: titles, the day list, the rank and specials
 * lists, tab descriptions and highlight flags, mission progress, the award list and the button
 * states. Init creates each value once with NewVal or NewData and gives it a starting content.
 * Because the setters are private, code outside this class changes the contents of these objects
 * rather than replacing them. Localised texts are read through GetLan during Init, so they hold
 * the language that was current at that moment. At the start both tab highlights are off, all
 * three mission buttons are hidden, Mission is null and the days scrollbar sits at 0.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSRankViewData : ViewData
    {
        protected override void Init()
        {
            Title = NewVal<string>(
                "OSRANK_TITLE".GetLan()
                );
            OSRankDayList = NewData<ListViewData<OSRankDayItemVD>>();
            // RankTitle and AwardImgName start as the literal strings given here and are not
            // passed through GetLan.
            RankTitle = NewVal<string>(
                "rankTitle_1"
                );
            AwardImgName = NewVal<string>(
                "award_1"
                );
            RankEndTimeDesc = NewVal<string>(
                string.Empty
                );
            RankDesc = NewVal<string>(
                string.Empty
                );
            RankTabDesc = NewVal<string>(
                string.Empty
                );
            SpecialsTabDesc = NewVal<string>(
                string.Empty
                );
            // Both tab highlight flags start false, so neither tab appears selected until one is
            // chosen.
            ShowRankSelectImg = NewVal<bool>(false);
            ShowSpecialsSelectImg = NewVal<bool>(false);
            RankList = NewData<ListViewData<OSRankItemVD>>();
            MyRank = NewVal<string>(string.Empty);
            MyInfo = NewVal<string>(string.Empty);
            SpecialsList = NewData<ListViewData<OSSpecialsItemVD>>();
            SpecialsEndTimeDesc = NewVal<string>(string.Empty);
            // The prompt type of each tab is set here but kept as an ObsVal, so it can still be
            // changed later.
            RankTabFPType = NewVal<FuncPromptType>(FuncPromptType.OSACTIVITY_RANK);
            SpecialsTabFPType = NewVal<FuncPromptType>(FuncPromptType.OSACTIVITY_HALF_BUY);
            // SpecialTabHideNum is the only flag here that starts true.
            SpecialTabHideNum = NewVal<bool>(true);
            MissProgressDesc=NewVal<string>(string.Empty);
            MissAwardList=NewData<ListViewData<ItemGridViewData>>();
            // NewVal(false) infers ObsVal<bool> from its argument, just as NewVal<bool>(false)
            // does.
            ShowRewardBtn=NewVal(false);
            ShowGoToBtn=NewVal(false);
            ShowHasRewardBtn = NewVal(false);
            // OSRankView's GoToBtn and RewardBtn handlers read Mission.Value from this data, and
            // it starts as null.
            Mission = NewVal<TimeLimitedMission>(null);
            RewardBtnText = NewVal<string>(
                "OSACTIVITY_REWARD_BTN_TEXT".GetLan()
                );
            GotoBtnText = NewVal<string>(
                "OSACTIVITY_GOTO_BTN_TEXT".GetLan()
                );
            HasRewardBtnText = NewVal<string>(
                "OSACTIVITY_REWARDED_BTN_TEXT".GetLan()
                );
            ProgressBarVD = NewData<ProgressBarViewData>();
            // The .0f literal is a float, which matches ObsVal<float>; the days scrollbar starts
            // at 0.
            DaysScrollbarValue = NewVal(.0f);
        }

        /// <summary>
        /// OSRankView returns this as its PanelTitle.
        /// </summary>
        public ObsVal<string> Title { get; private set; }

        public ListViewData<OSRankDayItemVD> OSRankDayList { get; private set; }

        public ObsVal<string> RankTitle { get; private set; }

        public ObsVal<string> AwardImgName { get; private set; }

        public ObsVal<string> RankEndTimeDesc { get; private set; }

        public ObsVal<string> RankDesc { get; private set; }

        public ObsVal<string> RankTabDesc { get; private set; }

        public ObsVal<string> SpecialsTabDesc { get; private set; }

        public ObsVal<bool> ShowRankSelectImg { get; private set; }

        public ObsVal<bool> ShowSpecialsSelectImg { get; private set; }

        public ListViewData<OSRankItemVD> RankList { get; private set; }

        public ObsVal<string> MyRank { get; private set; }

        public ObsVal<string> MyInfo { get; private set; }

        public ListViewData<OSSpecialsItemVD> SpecialsList { get; private set; }

        public ObsVal<string> SpecialsEndTimeDesc { get; private set; }

        public ObsVal<FuncPromptType> RankTabFPType { get; private set; }

        public ObsVal<FuncPromptType> SpecialsTabFPType { get; private set; }

        public ObsVal<bool> SpecialTabHideNum { get; private set; }

        public ObsVal<string> MissProgressDesc { get; private set; }

        public ListViewData<ItemGridViewData> MissAwardList { get; private set; }

        public ObsVal<bool> ShowRewardBtn { get; private set; }

        public ObsVal<bool> ShowGoToBtn { get; private set; }

        public ObsVal<bool> ShowHasRewardBtn { get; private set; }

        /// <summary>
        /// This holds the time-limited mission whose progress, awards and button flags are shown in
        /// the fields above.
        /// </summary>
        public ObsVal<TimeLimitedMission> Mission { get; private set; }

        public ObsVal<string> RewardBtnText { get; private set; }

        public ObsVal<string> GotoBtnText { get; private set; }

        public ObsVal<string> HasRewardBtnText { get; private set; }

        public ProgressBarViewData ProgressBarVD { get; private set; }

        public ObsVal<float> DaysScrollbarValue { get; private set; }
    }
}
