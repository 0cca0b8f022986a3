/*
 * Holds observable view state for a meal activity screen: a time label, a gain flag and a list of
 * entries. Update fills each entry from a mission, or resets it when no mission is given.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.Meal
{
    class ActivityMealViewData : ActivityBasicViewData
    {
        protected override void Init()
        {
            base.Init();
            Time = NewVal(string.Empty);
            CanGain = NewVal(false);
            MealList = NewData<ListViewData<ActivityMealItemViewData>>();
        }

        public ObsVal<string> Time { get; private set; }
        public ObsVal<bool> CanGain { get; private set; }
        public ListViewData<ActivityMealItemViewData> MealList { get; private set; }
    }

    class ActivityMealItemViewData : Core.Framework.ViewData
    {
        protected override void Init()
        {
            MissionItemID = NewVal(0);
            Gained = NewVal(false);
            ShowEffect = NewVal(false);
        }

        public ObsVal<int> MissionItemID { get; private set; }
        public ObsVal<bool> Gained { get; private set; }
        public ObsVal<bool> ShowEffect { get; private set; }

        /// <summary>
        /// With a mission, this copies its item id and rewarded flag, and the finished flag drives
        /// ShowEffect. With no mission, the entry shows item 0 as already gained with no effect, so
        /// a missing mission reads as nothing left to claim.
        /// </summary>
        public void Update(Mission mission)
        {
            if (mission.IsNotNull())
            {
                MissionItemID.Value = mission.ItemID;
                Gained.Value = mission.IsRewarded;
                ShowEffect.Value = mission.IsFinished;
            }
            else
            {
                MissionItemID.Value = 0;
                Gained.Value = true;
                ShowEffect.Value = false;
            }
        }
    }
}
