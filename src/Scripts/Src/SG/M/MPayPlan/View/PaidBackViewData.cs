/*
 * Holds the observable texts, button state and award list that PaidBackPanel binds to and
 * PaidBackPresenter updates.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using UnityEngine;

namespace Assets.Src.SG.M.MPayPlan.View
{
    class PaidBackViewData : ViewData
    {
        public PaidBackViewData()
        {
        }

        protected override void Init()
        {
            Title = NewVal("PAID_BACK_TITLE".GetLan());
            RewardBtnText = NewVal("PAY_PLAN_REWARD_BTN_TEXT".GetLan());
            HasRewardBtnText = NewVal("PAY_PLAN_HAS_REWARD_BTN_TEXT".GetLan());
            // Starts hidden; the presenter shows it on activation and hides it again after a
            // successful claim.
            ShowRewardBtn = NewVal(false);
            // Stays empty until the presenter formats the amount into it when the view is entered.
            PaidBackDesc = NewVal<string>(string.Empty);
            AwardList = NewData<ListViewData<AwardGridViewData>>();
        }

        public ObsVal<string> Title { get; private set; }

        public ObsVal<string> RewardBtnText { get; private set; }

        public ObsVal<string> HasRewardBtnText { get; private set; }

        public ObsVal<bool> ShowRewardBtn { get; private set; }

        public ObsVal<string> PaidBackDesc { get; private set; }

        public ListViewData<AwardGridViewData> AwardList { get; private set; }
    }
}
