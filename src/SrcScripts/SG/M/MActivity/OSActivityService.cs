/*
 * Supplies red-point counts for the open-server activity screens to the function-prompt service.
 * On start it registers for the overall activity, daily welfare, daily pay plan, two target tabs,
 * seven days and four boxes. Counts come from finished missions in the login-goal and login-goal
 * pay-plan packs and from configured box missions. The welfare and target counts filter by the day
 * last passed to SetCurrSelectDay, so the view should set it before asking for those values, while
 * the per-day counts take their day from the prompt type.
 */
using Assets.Src.Core.Common;
using static Assets.Src.Core.Common.Properties;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity
{
    class OSActivityService : PushReceiverService, FuncPromptProvider
    {
        [Inject(false)]
        private MissionService mMissionService;

        [Inject(false)]
        private PlayerService mPlayerService;

        [Inject(false)]
        private ItemService mItemService;

        /// <summary>
        /// The day chosen in the view. It stays 0 until SetCurrSelectDay runs and is compared to
        /// the integer value of each mission's DayType.
        /// </summary>
        private int mCurrSelectDay;

        protected override IEnumerator<Yieldable> DoStart()
        {
            // Every type listed here is answered by GetFuncPromptValue below.
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.OSACTIVITY, FuncPromptType.OSACTIVITY_DAILY_WELFARE, FuncPromptType.OSACTIVITY_DAILY_PAYPLAN, FuncPromptType.OSACTIVITY_TARGET_1, FuncPromptType.OSACTIVITY_TARGET_2, FuncPromptType.OSACTIVITY_DAY_1, FuncPromptType.OSACTIVITY_DAY_2, FuncPromptType.OSACTIVITY_DAY_3, FuncPromptType.OSACTIVITY_DAY_4, FuncPromptType.OSACTIVITY_DAY_5, FuncPromptType.OSACTIVITY_DAY_6, FuncPromptType.OSACTIVITY_DAY_7, FuncPromptType.OSACTIVITY_BOX_1, FuncPromptType.OSACTIVITY_BOX_2, FuncPromptType.OSACTIVITY_BOX_3, FuncPromptType.OSACTIVITY_BOX_4);
            yield break;
        }

        protected override void DoStop()
        {
        }

        public void SetCurrSelectDay(int day)
        {
            this.mCurrSelectDay = day;
        }

        public int GetFuncPromptValue(FuncPromptType type)
        {
            // 开服活动
            if (type == FuncPromptType.OSACTIVITY)
            {
                // The parent value is delegated back to the prompt service over the seven day and
                // four box types, all of which this provider answers below.
                return FuncPromptService.Ins.GetValue(
                    FuncPromptType.OSACTIVITY_DAY_1,
                    FuncPromptType.OSACTIVITY_DAY_2,
                    FuncPromptType.OSACTIVITY_DAY_3,
                    FuncPromptType.OSACTIVITY_DAY_4,
                    FuncPromptType.OSACTIVITY_DAY_5,
                    FuncPromptType.OSACTIVITY_DAY_6,
                    FuncPromptType.OSACTIVITY_DAY_7,
                    FuncPromptType.OSACTIVITY_BOX_1,
                    FuncPromptType.OSACTIVITY_BOX_2,
                    FuncPromptType.OSACTIVITY_BOX_3,
                    FuncPromptType.OSACTIVITY_BOX_4);
            }
            // 每日福利
            if (type == FuncPromptType.OSACTIVITY_DAILY_WELFARE)
            {
                // Each mission in these packs must carry a LogionGoalMissionModel, or the cast
                // throws. A mission counts only when it is finished, on the daily welfare tab and
                // on the selected day.
                Func<Mission, bool> matcher = i =>
                {
                    LogionGoalMissionModel model = (LogionGoalMissionModel)i.Model;
                    return i.IsFinished && model.TabType == OSActivityTabType.DAILY_WELFARE && (int)model.DayType == this.mCurrSelectDay;
                };
                MissionPack pack;
                // A missing pack adds zero, so the result is the finished count from the free pack
                // plus the pay-plan pack; for example, 2 and 1 give 3.
                int count = mMissionService.GetMissionPack(SGMissionType.LOGIN_GOAL, out pack) ? pack.CountMission(matcher) : 0;
                int pay_count = mMissionService.GetMissionPack(SGMissionType.LOGIN_GOAL_PAY_PLAN, out pack) ? pack.CountMission(matcher) : 0;
                return count + pay_count;
            }
            // 目标1
            if (type == FuncPromptType.OSACTIVITY_TARGET_1)
            {
                MissionPack pack;
                // Only the free login-goal pack is searched for the target tabs, unlike the
                // welfare and per-day counts.
                return mMissionService.GetMissionPack(SGMissionType.LOGIN_GOAL, out pack) ? pack.CountMission(i =>
                {
                    LogionGoalMissionModel model = (LogionGoalMissionModel)i.Model;
                    // Same filter as welfare but on the TARGET_1 tab; the TARGET_2 branch below
                    // differs only in the tab.
                    return i.IsFinished && model.TabType == OSActivityTabType.TARGET_1 && (int)model.DayType == this.mCurrSelectDay;
                }) : 0;
            }
            // 目标2
            if (type == FuncPromptType.OSACTIVITY_TARGET_2)
            {
                MissionPack pack;
                return mMissionService.GetMissionPack(SGMissionType.LOGIN_GOAL, out pack) ? pack.CountMission(i =>
                {
                    LogionGoalMissionModel model = (LogionGoalMissionModel)i.Model;
                    return i.IsFinished && model.TabType == OSActivityTabType.TARGET_2 && (int)model.DayType == this.mCurrSelectDay;
                }) : 0;
            }
            // 每日充值
            if (type == FuncPromptType.OSACTIVITY_DAILY_PAYPLAN)
            {
                // The pay-plan prompt always reports zero here.
                return 0;
            }
            // 宝箱1
            if (type == FuncPromptType.OSACTIVITY_BOX_1)
            {
                // 读取配置的奖励id
                Property id = Local.Ins["OSACTIVITY_BOX_1_ITEM_ID"];
                Mission mission;
                // The configured value is cast to a mission ID. The box shows one point when that
                // mission exists and is finished, and zero otherwise.
                if (mMissionService.GetMission((int)id, out mission))
                {
                    return mission.IsFinished ? 1 : 0;
                }
                return 0;
            }
            // 宝箱2
            if (type == FuncPromptType.OSACTIVITY_BOX_2)
            {
                // 读取配置的奖励id
                Property id = Local.Ins["OSACTIVITY_BOX_2_ITEM_ID"];
                Mission mission;
                // Same rule as box 1, using its own configured mission ID.
                if (mMissionService.GetMission((int)id, out mission))
                {
                    return mission.IsFinished ? 1 : 0;
                }
                return 0;
            }
            // 宝箱3
            if (type == FuncPromptType.OSACTIVITY_BOX_3)
            {
                // 读取配置的奖励id
                Property id = Local.Ins["OSACTIVITY_BOX_3_ITEM_ID"];
                Mission mission;
                if (mMissionService.GetMission((int)id, out mission))
                {
                    return mission.IsFinished ? 1 : 0;
                }
                return 0;
            }
            // 宝箱4
            if (type == FuncPromptType.OSACTIVITY_BOX_4)
            {
                // 读取配置的奖励id
                Property id = Local.Ins["OSACTIVITY_BOX_4_ITEM_ID"];
                Mission mission;
                if (mMissionService.GetMission((int)id, out mission))
                {
                    return mission.IsFinished ? 1 : 0;
                }
                return 0;
            }

            // 开服活动每天的数据
            if (type == FuncPromptType.OSACTIVITY_DAY_1 || type == FuncPromptType.OSACTIVITY_DAY_2 || type == FuncPromptType.OSACTIVITY_DAY_3 || type == FuncPromptType.OSACTIVITY_DAY_4 || type == FuncPromptType.OSACTIVITY_DAY_5 || type == FuncPromptType.OSACTIVITY_DAY_6 || type == FuncPromptType.OSACTIVITY_DAY_7)
            {
                // Unlike welfare and targets, the day comes from the prompt type rather than the
                // selected day, and every tab of that day counts across both packs.
                OSActivityDayType dayType = this.CheckOSADayType(type);
                Func<Mission, bool> matcher = i =>
                {
                    LogionGoalMissionModel model = (LogionGoalMissionModel)i.Model;
                    return i.IsFinished && model.DayType == dayType;
                };
                MissionPack pack;
                int count = mMissionService.GetMissionPack(SGMissionType.LOGIN_GOAL, out pack) ? pack.CountMission(matcher) : 0;
                int pay_count = mMissionService.GetMissionPack(SGMissionType.LOGIN_GOAL_PAY_PLAN, out pack) ? pack.CountMission(matcher) : 0;
                return count + pay_count;
            }
            // Types this provider did not register fall through to zero.
            return 0;
        }

        /// <summary>
        /// Maps a per-day prompt type to its day. Any other type, DAY_1 included, falls to the
        /// OSACTIVITY_DAY_1 default.
        /// </summary>
        private OSActivityDayType CheckOSADayType(FuncPromptType type)
        {
            OSActivityDayType result = OSActivityDayType.OSACTIVITY_DAY_1;
            switch (type)
            {
                case FuncPromptType.OSACTIVITY_DAY_2:
                    result = OSActivityDayType.OSACTIVITY_DAY_2;
                    break;
                case FuncPromptType.OSACTIVITY_DAY_3:
                    result = OSActivityDayType.OSACTIVITY_DAY_3;
                    break;
                case FuncPromptType.OSACTIVITY_DAY_4:
                    result = OSActivityDayType.OSACTIVITY_DAY_4;
                    break;
                case FuncPromptType.OSACTIVITY_DAY_5:
                    result = OSActivityDayType.OSACTIVITY_DAY_5;
                    break;
                case FuncPromptType.OSACTIVITY_DAY_6:
                    result = OSActivityDayType.OSACTIVITY_DAY_6;
                    break;
                case FuncPromptType.OSACTIVITY_DAY_7:
                    result = OSActivityDayType.OSACTIVITY_DAY_7;
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
