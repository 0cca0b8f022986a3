/*
 * Provides observable data for a first pay plan screen: a localized reward button text and a grid
 * list that UpdateAwards fills from awards.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MPayPlan.View
{
    class FirstPayPlanViewData : ViewData
    {
        public FirstPayPlanViewData()
        {
        }

        protected override void Init()
        {
            AwardList = NewData<ListViewData<ItemGridViewData>>();
            RewardBtnText = NewVal("PAY_PLAN_REWARD_BTN_TEXT".GetLan());
        }

        public ListViewData<ItemGridViewData> AwardList { get; private set; }

        public ObsVal<string> RewardBtnText { get; private set; }

        public void UpdateAwards(IList<Award> awardList)
        {
            // RefreshDataList pairs each award with a grid cell's view data. Each cell gets its
            // quality background, effect flag, item ID and the award count as right-side text, so
            // an award of 5 shows "5".
            AwardList.RefreshDataList(awardList, (vd, award) =>
            {
                vd.Data = award;
                vd.SetBgNameByQuality(award.Quality);
                vd.ShowEffect.Value = award.Model.IsShowGridEffect();
                vd.SetItemID(award.ItemID);
                vd.HasRightDesc.Value = true;
                vd.RightDesc.Value = award.Num.ToString();
            });
        }
    }
}
