/*
 * Holds the soldier-dial screen's state: the turning and free-button flags, the single and multi
 * turn costs, and a fixed list of turn cells. Init pre-fills that list with one cell per
 * configured column and gives each cell its column index.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MDailyLogin.View;
using FF.Event.Observable;
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon;

namespace Assets.Src.SG.M.MActivity.View.SoldierDial
{
    class ActivitySoldierDialViewData : ActivityBasicViewData
    {
        public ObsVal<bool> Turning { get; private set; }

        public ObsVal<bool> ShowFreeBtn { get; private set; }

        public IconAndNumViewData OneTimeCost { get; private set; }

        public IconAndNumViewData MultiTimeCost { get; private set; }

        public ListViewData<DailyLoginAwardItemViewData> TurnItemVDList { get; private set; }

        public ActivitySoldierDialViewData() { }

        protected override void Init()
        {
            base.Init();

            Turning = NewVal(false);
            ShowFreeBtn = NewVal(false);
            OneTimeCost = NewData<IconAndNumViewData>();
            MultiTimeCost = NewData<IconAndNumViewData>();
            TurnItemVDList = NewData<ListViewData<DailyLoginAwardItemViewData>>();
            // Builds the indexes 0 to n-1, where n is ACTIVITY_SOLDIER_DIAL_COLUMN_NUM; with 3
            // columns this gives 0, 1, 2. The reward rows size their columns from the same count.
            List<int> turnItemList = new List<int>();
            for (int i = 0; i < (int)Local.Ins["ACTIVITY_SOLDIER_DIAL_COLUMN_NUM"]; ++i)
            {
                turnItemList.Add(i);
            };
            // Each cell's Index is set to its position. This class builds the list once, in Init.
            TurnItemVDList.RefreshDataList(turnItemList, (DailyLoginAwardItemViewData data, int i) =>
            {
                data.Index.Value = i;
            });
        }
    }
}
