/*
 * Holds the observable state that the reward-box presenter writes and its panel binds: title,
 * progress text, button label, award grid list, and clickable and visible flags that both start
 * false.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityBoxAwardViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            // Title is localized once at Init, and the presenter shown does not change it.
            Title = NewVal("OSACTIVITY_REWARD_TITLE".GetLan());
            RewardDesc = NewVal(string.Empty);
            RewardBtnText = NewVal("OSACTIVITY_REWARD_BTN_TEXT");
            AwardList = NewData<ListViewData<AwardGridViewData>>();
            CanClickRewardBtn = NewVal(false);
            ShowRewardBtn = NewVal(false);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> RewardDesc { get; private set; }
        public ObsVal<string> RewardBtnText { get; private set; }
        public ObsVal<bool> CanClickRewardBtn { get; private set; }
        public ObsVal<bool> ShowRewardBtn { get; private set; }
        public ListViewData<AwardGridViewData> AwardList { get; private set; }
    }
}
