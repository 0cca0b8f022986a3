/*
 * Top-level view data for the achievement reward popup. It holds a localized title and description
 * plus a list of row view data, one per mission, which is refreshed through a callback the
 * presenter supplies.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Event.Observable;
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class AchAwardMissionViewData : ViewData         //成就奖励界面    AchAwardMissionViewData
    {
        protected override void Init()
        {
            // Title and description are read from the localization table once, at Init, and this
            // class never changes them afterward.
            Title = NewVal((string)Local.Ins["MISSION_ACH_AWARD_MISSION_TITLE"]);
            Desc = NewVal((string)Local.Ins["MISSION_ACH_AWARD_MISSION_DESC"]);
            AchAwardMissionList = NewData<ListViewData<AchAwardMissionItemViewData>>();
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ListViewData<AchAwardMissionItemViewData> AchAwardMissionList { get; private set; }

        public void UpdateAchAwardMission(IList<Mission> list, Action<AchAwardMissionItemViewData, Mission> updateAction)
        {
            // The list pairs each mission with an AchAwardMissionItemViewData and hands each pair
            // to updateAction to fill it.
            AchAwardMissionList.RefreshDataList(list, updateAction);
        }
    }
}
