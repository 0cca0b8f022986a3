/*
 * Drives a seven-day login activity screen. On init or reset it caps the selected day at the
 * player's login day count, builds the day buttons from a localized setting, and fills the reward
 * boxes and progress bar. Choosing a tab rebuilds `mLGMissions` from the mission item models
 * through FilterMission; then a job orders the entries by status and keeps those for the tab type
 * and selected day. `mCurrSelectDay` and `mIndex` are shared by the day, tab and mission-change
 * paths. While the view is active, any mission change re-runs the current tab and refreshes the
 * boxes.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MActivity.Domain.OSActivity;
using Assets.Src.SG.M.MActivity.Domain.Switch;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using DG.Tweening;
using FF.Common.Stream;
using FF.IOC.Injection;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    //===================运营活动===================
    internal class OSActivityPresenter : Presenter
    {
        [Inject] private OSActivityViewData mViewData;

        [Inject] private ActivityService mActivityService;
        [Inject] private MissionService mMissionService;
        [Inject] private ItemService mItemService;
        [Inject] private OSActivityService mOSActivityService;
        [Inject] private PackagesService mPackagesService;
        [Inject] private PlayerService mPlayerService;
        [Inject] private MissionEventGroup mMEG;

        /// <summary>
        /// Highest reachable day while days are being built, then the chosen day once SelectDay
        /// accepts one; CheckLGMiss filters missions against it.
        /// </summary>
        private int mCurrSelectDay;
        private int mCurrDay;
        /// <summary>
        /// Set while RewardOSA waits on ReceiveAward, so a repeated claim during that wait returns
        /// at once.
        /// </summary>
        private bool mReceiveAwardLock;
        /// <summary>
        /// Last tab index given to SelectTab, reapplied by OnMissionChanged and by SelectDay when
        /// asked.
        /// </summary>
        private int mIndex;
        private SGRankType mRankType;
        private ActivitySwitch mTimeLimited;
        private ActivitySwitch mRankLimited;

        /// <summary>
        /// Built by FilterMission and read four times by UpdateLGMiss, so FilterMission must run
        /// first for the same tab.
        /// </summary>
        private Stream<LogionGoalMission> mLGMissions;

        public override void OnViewInit(object[] args)
        {
            UpdateData();
        }

        public override void OnViewReset(object[] args)
        {
            UpdateData();
        }

        public override void OnViewEnter(object[] args)
        {
            // Expects args[0] to be a boxed int tab index; the unboxing cast fails on any other
            // type.
            SelectTab(((int) args[0]));
        }

        public override void OnViewActivated()
        {
            UpdateTabData();
            // Subscribed here and removed in OnViewDeactivate, so mission changes only redraw an
            // active view.
            mMEG.onMissionChanged.AddHandler(OnMissionChanged);
        }

        public override void OnViewDeactivate()
        {
            mMEG.onMissionChanged.RemoveHandler(OnMissionChanged);
        }

        private void UpdateData()
        {
            // Must run first: SetDayData marks the selected day by comparing against the value set
            // here.
            SetOSActivityTime(); 
            SetDayData();
            UpdateLGBox();
        }

        private void SetOSActivityTime()
        {
            ResetCurrDay();
        }

        private void ResetCurrDay()
        {
            // Caps only the top: a login count of 10 gives 7, a count of 3 gives 3.
            mCurrSelectDay = mPlayerService.Player.LoginDayNum <= 7 ? mPlayerService.Player.LoginDayNum : 7;
        }

        private void SetDayData()
        {
            ClearTabbarVD();
            // Each '|'-separated segment is parsed as one JSON OSActivityDay.
            var dayListString = ("OSACTIVITY_DAY_LIST".GetLan()).Split('|');
            var dayListStream = dayListString.Stream();
            var listStream = dayListStream.Map(JsonUtility.FromJson<OSActivityDay>);
            // Day 7 is left out because it has its own slot in SeventhDay.
            var dayList = listStream.Filter(i => i.Day != 7).ToList();
            // UpdateDay fills each entry and may call SelectDay for the entry matching the current
            // day.
            mViewData.DayList.RefreshDataList(dayList, UpdateDay);
            // The last parsed entry fills the seventh-day slot, whatever its Day value.
            var seventhDay = listStream.ToList()[listStream.Count() - 1];
            mViewData.SeventhDay.Day.Value = seventhDay;
            mViewData.SeventhDay.DayStr.Value = seventhDay.Day.ToString();
            mViewData.SeventhDay.SelectDayStr.Value = seventhDay.SelectDay;
            mViewData.SeventhDay.ShowSelect.Value = seventhDay.Day == mCurrSelectDay;
            // needSelectedTab is false, so only the tab bar is rebuilt here; tab content comes
            // from OnViewEnter or OnViewActivated.
            if (mViewData.SeventhDay.ShowSelect)
                SelectDay(mViewData.SeventhDay.Day, false);
            var seventhDayPT = CheckFuncPromptType(seventhDay.Day);
            mViewData.SeventhDay.FPType.Value = seventhDayPT;
        }

        private void UpdateDay(OSActivityDayItemVD vd, OSActivityDay day)
        {
            vd.Day.Value = day;
            vd.DayStr.Value = day.Day.ToString();
            vd.SelectDayStr.Value = day.SelectDay;
            vd.ShowSelect.Value = day.Day == mCurrSelectDay;
            if (vd.ShowSelect)
                SelectDay(vd.Day, false);
            var funcPromptType = CheckFuncPromptType(day.Day);
            vd.FPType.Value = funcPromptType;
        }

        /// <summary>
        /// Days 2 to 7 map to their own prompt type; any other value, including 1, 0 or 8, falls
        /// back to DAY_1.
        /// </summary>
        private FuncPromptType CheckFuncPromptType(int day)
        {
            var promptType = FuncPromptType.OSACTIVITY_DAY_1;
            switch (day)
            {
                case 2:
                    promptType = FuncPromptType.OSACTIVITY_DAY_2;
                    break;
                case 3:
                    promptType = FuncPromptType.OSACTIVITY_DAY_3;
                    break;
                case 4:
                    promptType = FuncPromptType.OSACTIVITY_DAY_4;
                    break;
                case 5:
                    promptType = FuncPromptType.OSACTIVITY_DAY_5;
                    break;
                case 6:
                    promptType = FuncPromptType.OSACTIVITY_DAY_6;
                    break;
                case 7:
                    promptType = FuncPromptType.OSACTIVITY_DAY_7;
                    break;
            }
            return promptType;
        }

        private void UpdateLGBox()
        {
            // Wraps each login-goal box model and attaches the live Mission when the mission
            // service has one for its ItemID.
            var box = mItemService.GetItemModels<MissionModel>(SGItemType.MISSION)
                    .Stream()
                    .Filter(i => i.MissionType == SGMissionType.LOGIN_GOAL_BOX)
                    .Map(i => new LogionGoalBoxMission(i))
                    .Peek(i =>
                    {
                        Mission _m;
                        if (mMissionService.GetMission(i.Model.ItemID, out _m))
                        {
                            i.Inner.UpdateMiss(_m);
                        }
                    })
                    .ToList();
            mViewData.BoxList.RefreshDataList(box, UpdateBoxMission);
            var pDesc = string.Empty;
            // The progress bar follows only the last box.
            var bi = box[box.Count - 1];
            // Without a live mission, current and expected are the same value, so the bar shows
            // full (ratio 1).
            long cc = bi.ConditionExpectVal;
            long ce = bi.ConditionExpectVal;
            if (bi.HasMission())
            {
                cc = bi.GetMission().ConditionList[0].Current;
                ce = bi.GetMission().ConditionList[0].Expect;
            }
            // Ratio of the first condition; current 3 and expected 7 give about 0.43.
            var f = (float)cc/ce;
            mViewData.PBarVD.Update(f, pDesc);
        }

        private void OnMissionChanged()
        {
            // Reapplies the last tab so the list picks up the changed mission states.
            SelectTab(mIndex);
            UpdateLGBox();
        }

        /// <summary>
        /// Clears effects and resets backgrounds to white on the existing grid entries, so reused
        /// entries don't keep the previous award's look.
        /// </summary>
        private void ResetAwardVD(ListViewData<ItemGridViewData> awardList)
        {
            awardList.DataList.Stream().ForEach(i =>
            {
                i.ShowEffect.Value = false;
                i.SetBgNameByQuality(Quality.WHITE);
            });
        }

        private void UpdateBoxMission(OSActivityBoxItemViewData vd,LogionGoalBoxMission box)
        {
            vd.UpdateMission(box);
        }

        /// <summary>
        /// Stores the index, selects it in the view data, then reloads the list for the tab.
        /// </summary>
        public void SelectTab(int index)
        {
            mIndex = index;
            mViewData.SelectTab(index);
            UpdateTabData();
        }

        /// <summary>
        /// Reads the tab bar's SelectedIndex, not mIndex; for an index other than 0, 1 or 2 the
        /// missions are filtered but the list is not refreshed.
        /// </summary>
        private void UpdateTabData()
        {
            var tabIndex = mViewData.Tabbar.SelectedIndex;
            FilterMission(tabIndex);
            if (tabIndex == 0)
            {
                UpdateLGMiss(OSActivityTabType.DAILY_WELFARE).RunAsJob();
            }
            else if (tabIndex == 1)
            {
                UpdateLGMiss(OSActivityTabType.TARGET_1).RunAsJob();
            }
            else if (tabIndex == 2)
            {
                UpdateLGMiss(OSActivityTabType.TARGET_2).RunAsJob();
            }
        }

        /// <summary>
        /// Tab 0 keeps both plain and pay-plan login goals; tabs 1 and 2 keep plain login goals
        /// only; any other index keeps every mission model.
        /// </summary>
        private void FilterMission(int index)
        {
            var logionGoalMissions = mItemService.GetItemModels<MissionModel>(SGItemType.MISSION)
                .Stream();
            if (index == 0)
            {
                logionGoalMissions = logionGoalMissions.Filter(i => i.MissionType.IsIn(SGMissionType.LOGIN_GOAL, SGMissionType.LOGIN_GOAL_PAY_PLAN));

            }
            else if (index == 1)
            {
                logionGoalMissions = logionGoalMissions.Filter(i => i.MissionType == SGMissionType.LOGIN_GOAL);

            }
            else if (index == 2)
            {
                logionGoalMissions = logionGoalMissions.Filter(i => i.MissionType == SGMissionType.LOGIN_GOAL);


            }
            // Sorted by ascending ItemID, then wrapped, with the live Mission attached where the
            // mission service returns one.
            mLGMissions = logionGoalMissions.Sort((a,b)=>a.ItemID - b.ItemID)
                .Map(i => new LogionGoalMission(i))
                .Peek(i =>
                {
                    Mission _m;
                    if (mMissionService.GetMission(i.Model.ItemID, out _m))
                    {
                        i.Inner.UpdateMiss(_m);
                    }
                });
        }

        /// <summary>
        /// Builds the list in status groups: finished first, then accepted, invalid and rewarded,
        /// each group in ItemID order. Entries without a live Mission are left out. Example: 101
        /// finished, 102 rewarded and 103 accepted give 101, 103, 102.
        /// </summary>
        private IEnumerator<Yieldable> UpdateLGMiss(OSActivityTabType type)
        {
            var missionList = mLGMissions
                .Filter(i => i.HasMission() && i.GetMission().IsFinished && CheckLGMiss(type, i.Model))
                .ToList();
            mLGMissions
                .Filter(i => i.HasMission() && i.GetMission().IsAccepted && CheckLGMiss(type, i.Model))
                .ForEach(i => missionList.Add(i));
            mLGMissions
                .Filter(i => i.HasMission() && i.GetMission().IsInvalid && CheckLGMiss(type, i.Model))
                .ForEach(i => missionList.Add(i));
           
            mLGMissions
                .Filter(i => i.HasMission() && i.GetMission().IsRewarded && CheckLGMiss(type, i.Model))
                .ForEach(i => missionList.Add(i));
            yield return mViewData.OSActivityAward.AwardItemList.RefreshDataListAsync(missionList, UpdateAwardItem);
        }

        /// <summary>
        /// The model's DayType is compared as an int with the selected day number.
        /// </summary>
        private bool CheckLGMiss(OSActivityTabType type, LogionGoalMissionModel model)
        {
            return model.TabType == type && (int) model.DayType == mCurrSelectDay;
        }

        /// <summary>
        /// Fills one mission row: progress text, award grid and the button states that match its
        /// status.
        /// </summary>
        private void UpdateAwardItem(OSActivityAwardItemVD vd, LogionGoalMission m)
        {
            vd.Mission.Value = m;
            vd.ItemID.Value = m.Model.ItemID;
            // Without a live mission the text shows 0 against the configured expected value, for
            // example 0 and 5.
            var _s = "0";
            var _e = m.ConditionExpectVal.ToString();
            if (m.HasMission())
            {
                _s = m.GetMission().ConditionList[0].ShowCurrent;
                _e = m.GetMission().ConditionList[0].ShowExpect;
            }
            vd.Desc.Value = m.Model.ProgressDesc.Formatx(_s, _e);
            //==================奖励列表=====================
            var awardList = mItemService.CreateAwardList(m.Model.Awards);
            ResetAwardVD(vd.AwardList);
            // Each award shows its count text tinted by quality; an empty text hides the
            // right-side label.
            vd.AwardList.RefreshDataListAsync(awardList, (_vd, award) =>
            {
                var s = GetAwardDes(award);
                _vd.Data = award;
                _vd.RightDesc.Value = s.FormatColor(Qualitys.GetColor(award.Quality));
                _vd.HasRightDesc.Value = s.IsNotBlank();
                _vd.ShowEffect.Value = award.Model.IsShowGridEffect();
                _vd.SetItemID(award.ItemID);
                _vd.SetBgNameByQuality(award.Quality);
            });
            //=================任务操作状态===================
            vd.ShowGoToBtn.Value = false;
            // All flags are cleared first so a reused row keeps no old state; mission types other
            // than the two below keep every button hidden.
            vd.CanReward.Value = false;
            vd.ShowRewardBtn.Value = false;
            vd.CanPayPlan.Value = false;
            vd.ShowPayPlanBtn.Value = false;
            if (m.Model.MissionType == SGMissionType.LOGIN_GOAL)
            {
                // Plain goal: go-to shows while accepted; the reward button shows once finished or
                // rewarded but is only clickable when finished and not invalid.
                vd.RewardBtnText.Value = "OSACTIVITY_REWARD_BTN_TEXT".GetLan();
                if (m.HasMission())
                {
                    var _m = m.GetMission();
                    vd.ShowGoToBtn.Value = _m.IsAccepted;
                    vd.ShowRewardBtn.Value = _m.IsFinished || _m.IsRewarded;
                    vd.CanReward.Value = _m.IsFinished && !_m.IsInvalid;
                    if (_m.IsRewarded) vd.RewardBtnText.Value = "OSACTIVITY_REWARDED_BTN_TEXT".GetLan();
                }
            }
            else if (m.Model.MissionType == SGMissionType.LOGIN_GOAL_PAY_PLAN)
            {
                // Pay-plan goal: with no live mission, the pay button is shown and enabled. With
                // one, it is enabled only while accepted and not invalid, and shown only when the
                // reward button is hidden.
                vd.CanPayPlan.Value = true;
                vd.ShowPayPlanBtn.Value = true;
                vd.RewardBtnText.Value = "OSACTIVITY_REWARD_BTN_TEXT".GetLan();
                if (m.HasMission())
                {
                    var _m = m.GetMission();
                    vd.CanReward.Value = _m.IsFinished && !_m.IsInvalid;
                    vd.ShowRewardBtn.Value = _m.IsRewarded || _m.IsFinished;
                    vd.CanPayPlan.Value = !_m.IsInvalid && _m.IsAccepted;
                    vd.ShowPayPlanBtn.Value = !vd.ShowRewardBtn;
                    if (_m.IsRewarded) vd.RewardBtnText.Value = "OSACTIVITY_REWARDED_BTN_TEXT".GetLan();
                }
            }
        }

        /// <summary>
        /// Builds the small count text for an award. Goods with extra text and Num 5 give that text
        /// plus "*5"; goods without extra text give "5"; a count of 1 adds nothing. Other item
        /// types show only a count above 1.
        /// </summary>
        private string GetAwardDes(Award award)
        {
            var dstr = string.Empty;
            if (award.Model.ItemType == SGItemType.GOODS)
            {
                if (((GoodsModel) award.Model).ExtraDesc.IsNotBlank())
                {
                    dstr += ((GoodsModel)award.Model).ExtraDesc;
                }
                if (award.Num > 1)
                {
                    if (dstr != string.Empty)
                    {
                        dstr += "*";
                    }
                    dstr += award.Num;
                }
            }
            else
            {
                if (award.Num > 1)
                {
                    dstr += award.Num;
                }
            }
            return dstr;
        }

        /// <summary>
        /// First resets the selection to the highest reachable day, so the check compares against
        /// days the player has reached. Example: at login day 3, day 2 is accepted, which marks it,
        /// rebuilds the tabs from its TabStrList, sets the page count and informs the activity
        /// service; day 5 is refused with a prompt.
        /// </summary>
        public void SelectDay(OSActivityDay day,bool needSelectedTab = false)
        {
            int prevSelectDay = mCurrSelectDay;
            ResetCurrDay();
            if (day.Day <= mCurrSelectDay)
            {
                foreach (var item in mViewData.DayList.DataList)
                {
                    item.ShowSelect.Value = day.Day == item.Day.Value.Day;
                }
                // The seventh-day slot sits outside DayList, so its highlight is set on its own.
                mViewData.SeventhDay.ShowSelect.Value = day.Day == 7;
                ClearTabbarVD();
                foreach (var item in day.TabStrList)
                {
                    mViewData.Tabbar.AddTab(item, true);
                }
                mViewData.ContentVisible.SetPageCount(day.TabStrList.Count);
                mOSActivityService.SetCurrSelectDay(day.Day);
                mCurrSelectDay = day.Day;
                if (needSelectedTab)
                {
                    // Reapplies the last tab so its list reloads for the new day.
                    SelectTab(mIndex);
                }
            }
            else
            {
                 // Restores the earlier selection, since ResetCurrDay overwrote it above.
                 mCurrSelectDay = prevSelectDay;
                 ViewFacade.OpenPrompt("OSACTIVITY_UN_OPEN_TIP".GetLan().Formatx(day.Day));
            }
        }

        private void ClearTabbarVD()
        {
            mViewData.Tabbar.TabList.Clear();
        }

        public void OpenOSABox(LogionGoalBoxMission box)
        {
            // Passes the box's model to the box award view.
            ViewFacade.OpenOSABoxAward(box.Model);
        }

        public void OpenDaySevenRewardDetail()
        {
            ViewFacade.OpenOSADaySevenDetail();
        }

        public IEnumerator<Yieldable> RewardOSA(int itemID)
        {
            // The item ID set in the local config for the seven-day reward opens its detail view
            // instead of claiming.
            if (itemID == ((int) Local.Ins["OSACTIVITY_SEVEN_DAY_ITEMID"]))
            {
                ViewFacade.OpenOSADaySevenDetail();
            }
            else
            {
                if (mReceiveAwardLock)
                {
                    yield break;
                }
                // The lock is released only after the claim yield returns, which blocks a second
                // claim while the first is in flight.
                mReceiveAwardLock = true;
                yield return mMissionService.ReceiveAward(itemID);
                mReceiveAwardLock = false;
            }
        }

        public void OpenPayPlan()
        {
            ViewFacade.OpenPayPlan();
        }

        public void OpenGoto(LogionGoalMission m)
        {
            // The model's ParamsList is passed to the mission service's link operation.
            mMissionService.DoLinkOperation(m.Model.ParamsList);
        }

        public void OpenCommonTips(Award award)
        {
            // Soldier awards open soldier info; other awards open the common tips with the owned
            // count, or 0 when the packages hold none.
            if (award.Model.ItemType == SGItemType.SOLDIER)
            {
                ViewFacade.OpenBarracksSoldierInfo(award.ItemID);
            }
            else
            {
                var goodsNum = 0L;
                if (mPackagesService.HasGoods(award.ItemID))
                {
                    goodsNum = mPackagesService.GetGoodsNum(award.ItemID);
                }
                ViewFacade.OpenCommonTips(award.ItemID, goodsNum);
            }
        }
        
    }
}
