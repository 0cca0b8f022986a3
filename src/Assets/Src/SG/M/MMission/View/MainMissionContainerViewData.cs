/*
 * View data for the main-story mission screen. It holds the main mission list and an async refresh
 * that the caller must enumerate before the list changes.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class MainMissionContainerViewData : ViewData    //主线界面   MainMissionContainerViewData
    {
        protected override void Init()
        {
            MainMissionList = NewData<ListViewData<MainMissionItemViewData>>();
        }

        public ListViewData<MainMissionItemViewData> MainMissionList { get; private set; }

        //更新主线任务
        public IEnumerator<Yieldable> UpdateMainMission(IList<Mission> list, Action<MainMissionItemViewData, Mission> updateAction)
        {
            // Each mission is paired with a MainMissionItemViewData and filled by updateAction.
            yield return MainMissionList.RefreshDataListAsync(list, updateAction);
        }

    }
}
