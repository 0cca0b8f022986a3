/*
 * View data for the daily screen. It holds the activeness progress block, the daily mission list
 * and a localized reward button label. The progress block updates synchronously from a mission
 * stream, while the list refresh is an iterator the caller must run.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Common.Stream;
using FF.Event.Observable;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyMissionContainerVD : ViewData    //日常界面    DailyMissionContainerVD
    {
        protected override void Init()
        {
            DailyProgress = NewData<DailyProgressViewData>();
            DailyMissionList = NewData<ListViewData<DailyMissionItemViewData>>();
            RewardBtnText = NewVal("MISSION_REWARD_BTN_TEXT".GetLan());
        }

        public DailyProgressViewData DailyProgress { get; private set; }
        public ListViewData<DailyMissionItemViewData> DailyMissionList { get; private set; }
        public ObsVal<string> RewardBtnText { get; private set; }

        //更新每日活跃任务进度以及相关视图数据
        public void UpdateDailyProgress(Stream<Mission> missions)
        {
            // The whole stream is passed on; the progress block itself picks out the accepted and
            // finished missions.
            DailyProgress.UpdateDailyProgressMission(missions);
        }

        //更新每日任务
        public IEnumerator<Yieldable> UpdateDailyMission(IList<Mission> list, Action<DailyMissionItemViewData, Mission> updateAction)
        {
            // Each mission is paired with a DailyMissionItemViewData and passed to updateAction
            // while this refresh runs.
            yield return DailyMissionList.RefreshDataListAsync(list, updateAction);
        }

    }
}
