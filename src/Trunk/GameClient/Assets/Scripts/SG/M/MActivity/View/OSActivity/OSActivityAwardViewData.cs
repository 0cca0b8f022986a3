/*
 * Holds observable view state for an opening-activity award list. Each entry carries its mission,
 * a description, a grid list of reward items and the state of reward, pay-plan and go-to buttons.
 * Button labels are resolved once at Init from localization keys. Every show and enable flag
 * starts false, so no button appears until other code sets them.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityAwardViewData : ViewData
    {
        protected override void Init()
        {
            AwardItemList = NewData<ListViewData<OSActivityAwardItemVD>>();
        }

        public ListViewData<OSActivityAwardItemVD> AwardItemList { get; private set; }
    }

    class OSActivityAwardItemVD : ViewData
    {
        protected override void Init()
        {
            // Mission starts null, and the generic argument is spelled out because null alone
            // gives NewVal no type to infer.
            Mission = NewVal<LogionGoalMission>(null);
            Desc = NewVal(string.Empty);
            AwardList = NewData<ListViewData<ItemGridViewData>>();
            RewardBtnText = NewVal("OSACTIVITY_REWARD_BTN_TEXT".GetLan());
            ItemID = NewVal(0);

            PayPlanBtnText = NewVal("OSACTIVITY_PAYPLAN_BTN_TEXT".GetLan());
            GoToBtnText = NewVal("OSACTIVITY_GOTO_BTN_TEXT".GetLan());
            // The reward and pay-plan buttons each have separate show and can flags, so such a
            // button can be visible yet disabled; the go-to button has only a show flag.
            ShowRewardBtn = NewVal(false);
            CanReward = NewVal(false);

            CanPayPlan = NewVal(false);
            ShowPayPlanBtn = NewVal(false);
            ShowGoToBtn = NewVal(false);
        }

        public ObsVal<LogionGoalMission> Mission { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ListViewData<ItemGridViewData> AwardList { get; private set; }
        public ObsVal<string> RewardBtnText { get; private set; }
        public ObsVal<int> ItemID { get; private set; }
        public ObsVal<string> PayPlanBtnText { get; private set; }
        public ObsVal<string> GoToBtnText { get; private set; }
        public ObsVal<bool> ShowRewardBtn { get; private set; }
        public ObsVal<bool> ShowPayPlanBtn { get; private set; }
        public ObsVal<bool> ShowGoToBtn { get; private set; }
        public ObsVal<bool> CanReward { get; private set; }
        public ObsVal<bool> CanPayPlan { get; private set; }
    }
}
