/*
 * Drives the mission window. It keeps the selected top tab and achievement sub-tab, fills the
 * main, daily, weekly and achievement view data from MissionService, and turns user actions into
 * service calls or other views. OnViewReset stores the starting tab, OnViewActivated selects it
 * and subscribes to mission, resource and rank events, and OnViewDeactivated unsubscribes the same
 * handlers. Mission and pack change events rebuild the current tab through SelectMissionTab,
 * weekly resource changes recompute the accepted count, and rank changes refresh the player's
 * achievement rank text.
 */
using System.Collections.Generic;
using FF.Event;
using FF.Event.Observable;
using FF.IOC.Injection;
using Assets.Src.SG.M.MRank;
using System;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MResources;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.System.Domain;
using Assets.Src.SG.Server.Enum;
using FF.Common;
using FF.Worker;

namespace Assets.Src.SG.M.MMission.View
{
    internal class MissionPresenter : BasicMissionPresenter
    {
        [Inject(false)]
        private MissionViewData mViewData;
        [Inject(false)]
        private MissionService mMissionService;
        [Inject(false)]
        private MissionEventGroup mMEG;
        [Inject(false)]
        private Assets.Src.SG.System.ItemService mItemService;
        [Inject(false)]
        private ResourcesService mResourcesService;
        [Inject(false)]
        private RankService mRankService;
        [Inject(false)]
        private PlayerService mPlayerService;
        [Inject(false)]
        private ResourcesEventGroup mREG;
        [Inject(false)]
        private RankEventGroup mRankEG;
        /// <summary>
        /// Top tab index: 0 main, 1 daily, 2 weekly, 3 achievements, as dispatched in
        /// SelectMissionTab.
        /// </summary>
        private int mIndex;
        /// <summary>
        /// Achievement sub-tab index: 0 PLAYER_ACHI, 1 LEGION_ACHI, 2 ACHIEVEMENT mission types, as
        /// mapped in SelectAchievementTab; it is reset to 0 when tab 0, 1 or 2 is selected.
        /// </summary>
        private int mAchIndex;

        public override void OnViewReset(object[] args)
        {
            base.OnViewReset(args);
            // args[0] must be a boxed int tab index; it is only applied later, when
            // OnViewActivated calls SelectMissionTab.
            mIndex = (int)args[0];

        }

        public override void OnViewActivated()
        {
            SelectMissionTab(mIndex);
            // Each handler added here is removed in OnViewDeactivated with the same type
            // arguments; an unpaired add would keep the presenter receiving events after the view
            // is gone, or run handlers twice after reactivation.
            mMEG.onMissionChanged.AddHandler(OnMissionChangedHandler);
            mMEG.onWeeklyMissionChanged.AddHandler<MissionService, IList<Mission>>(OnWeeklyMissionChanged);
            mMEG.onMissionPackChanged.AddHandler(OnMissionPackChanged);
            mREG.onResourcesChanged.AddHandler<Resource>(OnResourcesChangedHandler);
            mRankEG.OnRankChange.AddHandler<RankService, SGRankType>(OnRankChanged);
        }

        public override void OnViewDeactivated()
        {
            mMEG.onMissionChanged.RemoveHandler(OnMissionChangedHandler);
            mMEG.onWeeklyMissionChanged.RemoveHandler<MissionService, IList<Mission>>(OnWeeklyMissionChanged);
            mMEG.onMissionPackChanged.RemoveHandler(OnMissionPackChanged);
            mREG.onResourcesChanged.RemoveHandler<Resource>(OnResourcesChangedHandler);
            mRankEG.OnRankChange.RemoveHandler<RankService, SGRankType>(OnRankChanged);
        }

        private void OnResourcesChangedHandler(Resource res)
        {
            // Only the weekly-mission-times resource matters here; every other resource change is
            // ignored.
            if (res.Model.Type == ResourcesType.WEEK_MISS_TIMES)
            {
                UpdateWeeklyMissTimes();
            }
        }

        private void OnMissionPackChanged()
        {
            SelectMissionTab(mIndex);
        }

        private void OnWeeklyMissionChanged(MissionService ms, IList<Mission> missionList)
        {
            // Rebuilds only the weekly rows from the pushed list, using the same per-row updater
            // as UpdateWeeklyMission, without touching the pack or the accepted count.
            mViewData.WeeklyMission.UpdateWeeklyMission(missionList, UpdateWeeklyMissionItem);
        }

        private void UpdateWeeklyMissTimes()
        {
            var weeklyMissTimesRes = mResourcesService.GetResource(ResourcesType.WEEK_MISS_TIMES);
            // The resource counts remaining acceptances, so accepted = MaxNumber - Number; for
            // example, MaxNumber 5 and Number 2 give 3 accepted, shown as 3 of 5.
            long hadAccpetNumber = weeklyMissTimesRes.MaxNumber - weeklyMissTimesRes.Number;
            long totalNumber = weeklyMissTimesRes.MaxNumber;
            mViewData.WeeklyMission.AcceptMissionDesc.Value = string.Format((string)Local.Ins["MISSION_ACCEPT_MISSION_DESC"], hadAccpetNumber, totalNumber);
            // While acceptances remain, weekly missions are switched back to ACCEPTABLE;
            // UpdateWeeklyMission does the opposite and locks them once the count reaches the
            // maximum.
            if (hadAccpetNumber < totalNumber)
            {
                mMissionService.UpdateWeeklyMissions(MissionState.ACCEPTABLE);
            }
        }

        private void OnMissionChangedHandler()
        {
            SelectMissionTab(mIndex);
        }

        public void OpenRank()
        {
            ViewFacade.OpenRank(SGRankType.ACHIEVEMENT_RANK);
        }

        public void OpenMissionTip(MissionItemViewData vd)
        {
            Mission currMission;
            // The mission is looked up again by row ID, so the tip shows the service's current
            // object; if the ID is unknown, nothing opens.
            if (mMissionService.GetMission((int)vd.ItemID, out currMission))
            {
                ViewFacade.OpenMissionTip(currMission);
            }
        }

        public void DoLinkOperation(MissionItemViewData vd)
        {
            List<string> paramsList = new List<string>();

            // Expects a MAIN or DAILY mission: link parameters come only from those models, and
            // for any other type paramsList stays empty and reading its first entry throws.
            SGMissionType missionType = vd.Mission.Value.Model.MissionType;
            if(missionType == SGMissionType.MAIN)
            {
                paramsList = ((MainMissionModel)vd.Mission.Value.Model).ViewParamsList;
            }
            else if(missionType == SGMissionType.DAILY)
            {
                paramsList = ((DailyMissionModel)vd.Mission.Value.Model).ViewParamsList;
            }
            // The first parameter names the link target; main-city-build and world links close
            // this window before the service carries out the link with the full list.
            MissionLinkType linkType = paramsList[0].ToEnum<MissionLinkType>();
            if (linkType == MissionLinkType.MAIN_CITY_BUILD)
            {
                CloseView();
            }
            else if (linkType == MissionLinkType.WORLD)
            {
                CloseView();
            }
            mMissionService.DoLinkOperation(paramsList);
        }

        public void AcceptMission(MissionItemViewData vd)
        {
            mMissionService.AcceptMission((int)vd.ItemID);
        }

        public void GiveUpMission(WeeklyMissionContainerViewData vd)
        {
            mMissionService.GiveUpMission((int)vd.AcceptMissionItemID);
        }

        public void RefreshMission(WeeklyMissionContainerViewData vd)
        {
            // Confirmation is required only when some listed mission has more stars than
            // vd.CurrStar. For example, CurrStar 3 and one 4-star mission open the confirm box,
            // which calls RefreshMission only on confirm.
            bool hasHighQualityMission = false;
            foreach (var item in vd.WeeklyMissionList.DataList)
            {
                if(item.Star > vd.CurrStar)
                {
                    hasHighQualityMission = true;
                    break;
                }
            }

            if (hasHighQualityMission)
            {
                Action confirmAction = () =>
                {
                    mMissionService.RefreshMission((int)vd.MissionPackItemID);
                };
                ViewFacade.OpenNormalConfirmBox("MISSION_REFRESH_TIP".GetLan(), confirmAction);
            }
            else
            {
                mMissionService.RefreshMission((int)vd.MissionPackItemID);
            }
        }


        public void OpenWeeklyMissExplain()
        {
            ViewFacade.OpenCommonSADesc("MISSION_WEEKLY_EXPLAIN_TIP".GetLan());
        }

        public void FinishImmediate(WeeklyMissionItemViewData vd)
        {
            mMissionService.FinishImmediate((int)vd.ItemID);
        }

        public void OpenDailyProMissionAward(MissionItemViewData vd)
        {
            // A non-positive ItemID, such as the 0 default from Init, shows a prompt instead of
            // looking up a mission.
            if(vd.ItemID > 0)
            {
                Mission mission;
                if(mMissionService.GetMission((int)vd.ItemID, out mission))
                {
                    ViewFacade.OpenDailyProMissionAward(mission);
                }
            }
            else
            {
                ViewFacade.OpenPrompt("MISSION_FINISH_ALL_DAILY_MISSION_TIP".GetLan());
            }
        }

        public void OpenAchAwardMissionView()
        {
            ViewFacade.OpenAchAwardMission();
        }

        public void SelectMissionTab(int index)
        {
            // The view data switches tab before the content is rebuilt, and mIndex is stored so
            // event handlers rebuild the same tab later.
            mViewData.SelectTab(index);
            mIndex = index;
            if(index == 0)
            {
                // Tabs 0 to 2 reset the achievement sub-tab, while index 3 keeps mAchIndex, so a
                // rebuild triggered by an event stays on the chosen sub-tab. Indexes outside 0 to
                // 3 only switch the view data tab.
                mAchIndex = 0;
                // Main missions are built as a job because the title flags can be set only after
                // the row list has been refreshed.
                UpdateMainMission().RunAsJob();
            }
            else if(index == 1)
            {
                mAchIndex = 0;
                UpdateDailyMission();
            }
            else if(index == 2)
            {
                mAchIndex = 0;
                UpdateWeeklyMission();
            }
            else if(index == 3)
            {
                UpdateAchievementMission();
            }
        }

        public void SelectAchievementTab(int index)
        {
            mAchIndex = index;
            mViewData.AchievementMission.SelectTab(index);
            // An index outside 0 to 2 leaves the list empty, so the sub-tab shows no rows.
            IList<Mission> missionList = new List<Mission>();
            if(index == 0)
            {
                missionList = mMissionService.GetMissionList(SGMissionType.PLAYER_ACHI);
            }
            else if(index == 1)
            {
                missionList = mMissionService.GetMissionList(SGMissionType.LEGION_ACHI);
            }
            else if(index == 2)
            {
                missionList = mMissionService.GetMissionList(SGMissionType.ACHIEVEMENT);
            }
            mViewData.AchievementMission.UpdateAchievementMission(missionList, UpdateAchievementMissionItem).RunAsJob();
        }

        private void UpdateAchievementMissionItem(AchievementMissionItemVD vd, Mission mission)
        {
            vd.UpdateMissionData(mission);
        }

        private IEnumerator<Yieldable> UpdateMainMission()
        {
            IList<Mission> mainMissionList = mMissionService.GetMissionList(SGMissionType.MAIN);
            // Waits for the row list refresh to finish, so the loop below reads the new rows.
            yield return mViewData.MainMission.UpdateMainMission(mainMissionList, UpdateMainMissionItem).RunAsJob();
            ObsList<MainMissionItemViewData> mainMissionList2 = mViewData.MainMission.MainMissionList.DataList;
            for (int i = 0; i < mainMissionList2.Count; i++)
            {
                // Row 0 is skipped and its IsShowTitle is not set here. Each later row shows a
                // title only when its MainMissionType differs from the row above; for example,
                // types A, A, B give a title on the third row only.
                if (i > 0)
                {
                    Mission lastMission;
                    mMissionService.GetMission((int)mainMissionList2[i - 1].ItemID, out lastMission);
                    Mission currMission;
                    mMissionService.GetMission((int)mainMissionList2[i].ItemID, out currMission);

                    MainMissionModel lastModel = (MainMissionModel)lastMission.Model;
                    MainMissionModel currModel = (MainMissionModel)currMission.Model;
                    if (lastModel.MainMissionType != currModel.MainMissionType)
                    {
                        mainMissionList2[i].IsShowTitle.Value = true;
                    }
                    else
                    {
                        mainMissionList2[i].IsShowTitle.Value = false;
                    }
                }
            }
        }

        private void UpdateMainMissionItem(MainMissionItemViewData vd, Mission mission)
        {
            vd.UpdateMissionData(mission);
        }

        private void UpdateWeeklyMission()
        {
            mViewData.WeeklyMission.UpdateWeeklyMission(mMissionService.GetMissionList(SGMissionType.WEEKLY), UpdateWeeklyMissionItem);

            MissionPack package;
            mMissionService.GetMissionPack(SGMissionType.WEEKLY, out package);
            mViewData.WeeklyMission.UpdateWeeklyMissionPack(package);

            Resource weeklyMissTimesRes = mResourcesService.GetResource(ResourcesType.WEEK_MISS_TIMES);
            long hadAccpetNumber = weeklyMissTimesRes.MaxNumber - weeklyMissTimesRes.Number;
            long totalNumber = weeklyMissTimesRes.MaxNumber;
            mViewData.WeeklyMission.AcceptMissionDesc.Value = string.Format((string)Local.Ins["MISSION_ACCEPT_MISSION_DESC"], hadAccpetNumber, totalNumber);
            // Once the accepted count reaches the maximum, for example 5 of 5, weekly missions are
            // set to LOCK.
            if (hadAccpetNumber >= totalNumber)
            {
                mMissionService.UpdateWeeklyMissions(MissionState.LOCK);
            }
        }

        private void UpdateWeeklyMissionItem(WeeklyMissionItemViewData vd, Mission mission)
        {
            // The finish-immediately check is evaluated for each weekly row against the mission's
            // model, and its result is handed to the row.
            ActionResult actionResult = mItemService.TryToDoAction(LocalAction.WEEKLY_MISS_FINISH_IMMEDIATE, mission.Model, null);
            vd.UpdateDailyMissionData(mission, actionResult);
        }

        private void UpdateDailyMission()
        {
            // Progress missions feed the daily progress header; the regular daily list is
            // refreshed as a job with its per-row updater.
            mViewData.DailyMission.UpdateDailyProgress(mMissionService.GetMissions(SGMissionType.DAILY_PROGRESS));
            mViewData.DailyMission.UpdateDailyMission(mMissionService.GetMissionList(SGMissionType.DAILY), UpdateDailyMissionItem).RunAsJob();
        }

        private void UpdateDailyMissionItem(DailyMissionItemViewData vd, Mission mission)
        {
            vd.UpdateMissionData(mission);
        }

        private void UpdateAchievementMission()
        {
            // Rebuilds the remembered sub-tab first, then the achievement point bar, then sends a
            // rank request.
            SelectAchievementTab(mAchIndex);
            long achievementPoint = mResourcesService.GetResource(ResourcesType.ACHIEVEMENT).Number;


            MissionPack missionPack;
            mMissionService.GetMissionPack(SGMissionType.ACHI_PROGRESS, out missionPack);

            // The bar target is the AchProgress of the first accepted mission in the progress
            // pack; it stays 0 if none is accepted.
            var accpetedMissionList = missionPack.Missions.Filter(i => i.IsAccepted);
            int acceptedMissionAchProgress = 0;
            var opMission = accpetedMissionList.GetFirst();
            if (opMission.HasValue)
            {
                acceptedMissionAchProgress = ((AchievementMissionModel)accpetedMissionList.GetFirst().Value.Model).AchProgress;
            }


            // For example, 30 points against an AchProgress of 100 give the text 30/100 and a bar
            // value of 0.3.
            string progressDesc = achievementPoint + "/" + acceptedMissionAchProgress;
            float progress = (float)achievementPoint / (float)acceptedMissionAchProgress;
            mViewData.AchievementMission.pBarViewData.Update(progress, progressDesc);

            // Rank data is only requested here; the rank text is written in OnRankChanged when an
            // ACHIEVEMENT_RANK change event arrives.
            mRankService.GetRankInfo(SGRankType.ACHIEVEMENT_RANK);
        }

        private void OnRankChanged(Service source, SGRankType type)
        {
            if(type == SGRankType.ACHIEVEMENT_RANK)
            {
                Rank rank = mRankService.GetRank(SGRankType.ACHIEVEMENT_RANK);
                string rankFormatDesc = "MISSION_ACH_RANK_DESC".GetLan();
                // A player outside the ranking is shown as rank 0.
                if (rank.IsInRank())
                {
                    mViewData.AchievementMission.MyRank.Value = rankFormatDesc.Formatx(rank.MyRank().Rank);
                }
                else
                {
                    mViewData.AchievementMission.MyRank.Value = rankFormatDesc.Formatx(0);
                }
            }
        }
    }
}
