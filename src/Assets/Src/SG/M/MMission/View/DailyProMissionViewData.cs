/*
 * Top-level view data for the daily progress details popup. It holds a localized title and a list
 * of row view data, one per daily progress mission model, filled through a presenter callback.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;
using System.Collections.Generic;
using System;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyProMissionViewData : ViewData         //日常进度详情界面    DailyProMissionViewData
    {
        protected override void Init()
        {
            Title = NewVal((string)Local.Ins["MISSION_ACTIVE_PROGRESS_MISSION_TITLE"]);
            DailyProMissionList = NewData<ListViewData<DailyProMissionItemViewData>>();
        }

        public ListViewData<DailyProMissionItemViewData> DailyProMissionList { get; private set; }
        public ObsVal<string> Title { get; private set; }

        public void UpdateDailyProMissionList(IList<MissionModel> list, Action<DailyProMissionItemViewData, MissionModel> updateAction)
        {
            // Unlike the other mission lists here, this one is keyed by MissionModel rather than
            // Mission, and it refreshes synchronously.
            DailyProMissionList.RefreshDataList(list, updateAction);
        }
    }
}
