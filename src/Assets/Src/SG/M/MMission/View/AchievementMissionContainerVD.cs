/*
 * View data for the achievement screen, built on the tab-bar panel base. It sets up three
 * localized tabs that share one mission list, plus a rank text, a progress bar and two localized
 * button labels. The mission list refresh is an iterator, so the caller must run or yield the
 * returned value before the list changes.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.View
{
    class AchievementMissionContainerVD : BasicTabbarPanelViewData   //成就界面    AchievementMissionContainerVD
    {
        protected override void Init()
        {
            base.Init();

            // The order of this array fixes the tab indices passed to SelectTab: 0, 1 and 2 map to
            // TAB_1, TAB_2 and TAB_3.
            string[] tabs = {
                                (string)Local.Ins["MISSION_ACHIEVEMENT_TAB_1"],
                                (string)Local.Ins["MISSION_ACHIEVEMENT_TAB_2"], 
                                (string)Local.Ins["MISSION_ACHIEVEMENT_TAB_3"]
                            };
            foreach (var tab in tabs)
            {
                Tabbar.AddTab(tab, true);
            }

            AchievementMissionList = NewData<ListViewData<AchievementMissionItemVD>>();
            MyRank = NewVal(string.Empty);
            pBarViewData = NewData<ProgressBarViewData>();
            AchievementAwardBtnText = NewVal("MISSION_ACHIEVEMENT_AWARD_BTN_TEXT".GetLan());
            AchievementRankBtnText = NewVal("MISSION_ACHIEVEMENT_RANK_BTN_TEXT".GetLan());
        }

        public override void SelectTab(int index)
        {
            Tabbar.SelectedIndex.Value = index;
            // Whatever tab index is chosen, content index 0 is selected, so every tab shows the
            // same content panel.
            ContentVisible.Select(0);
        }


        public ListViewData<AchievementMissionItemVD> AchievementMissionList { get; private set; }
        public ObsVal<string> MyRank { get; private set; }
        public ProgressBarViewData pBarViewData { get; private set; }

        public ObsVal<string> AchievementAwardBtnText { get; private set; }
        public ObsVal<string> AchievementRankBtnText { get; private set; }
        /// <summary>
        /// Because this is an iterator, nothing runs until it is enumerated. Yielding the async
        /// refresh makes the caller wait until the list update has finished.
        /// </summary>
        public IEnumerator<Yieldable> UpdateAchievementMission(IList<Domain.Mission> list, Action<AchievementMissionItemVD, Domain.Mission> updateAction)
        {
            yield return AchievementMissionList.RefreshDataListAsync(list, updateAction);
        }
    }
}
