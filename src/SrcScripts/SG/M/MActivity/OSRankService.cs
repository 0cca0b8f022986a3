/*
 * Drives the open-server ranking screens. On start it loads the per-day configuration and mission
 * models. It then fetches a day's ranking, discounted items and award flags from the server,
 * performs purchases and award claims, and reports red-point counts to the function-prompt
 * service. Server calls run as jobs through private coroutines that wait on the server result and
 * change state only on success. Red points combine the player service's remind list, which a
 * successful award claim refreshes, with finished target missions cached per day in a map whose
 * keys come from the day configuration.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.Domain.OSActivity;
using Assets.Src.SG.M.MCommon.Base;
using Assets.Src.SG.M.MCommon.FuncPrompt;
using Assets.Src.SG.M.MMission;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPlayer;
using Assets.Src.SG.M.MRank;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using static Assets.Src.SG.System.ServerService;
using FF.Event;
using FF.IOC.Injection;
using FF.Worker;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Src.SG.M.MActivity
{
    class OSRankService : PushReceiverService, FuncPromptProvider
    {
        [Inject(false)]
        private OSActivityRemoteService mOSAS;

        [Inject(false)]
        private PlayerRemoteService mPlayerRS;

        [Inject(false)]
        private PlayerService mPlayerService;

        [Inject(false)]
        private ItemService mItemService;

        [Inject(false)]
        private RankService mRankService;

        [Inject(false)]
        private MissionService mMissionService;

        [Inject(false)]
        private SGViewFacade ViewFacade;

        [Inject(false)]
        private ActivityEventGroup mAEG;

        /// <summary>
        /// Filled by DoGetOSActivityInfo; stays null until the first successful fetch.
        /// </summary>
        private IList<OSActivitySpecials> mOSASpecialsList;

        /// <summary>
        /// Parsed once in DoStart.
        /// </summary>
        private IList<OSRankDay> mOSRankDayList;

        private SGRankType mRankType;

        private bool mCanGainRankAward;

        private bool mGainedRankAward;

        private bool mCanGainMissAward;

        /// <summary>
        /// The last known finished state of each day's target mission. It is keyed only by the days
        /// in the configuration, and each entry starts false.
        /// </summary>
        private IDictionary<OSActivityDayType, bool> mOSTargetMissRewardMap;

        private IList<MissionModel> mMissionModelList;

        /// <summary>
        /// Starts at 1 until SetCurrSelectDay runs.
        /// </summary>
        private int mCurrSelectDay = 1;

        public IList<OSRankDay> GetOSRankDayList()
        {
            return this.mOSRankDayList;
        }

        public IList<OSActivitySpecials> GetOSASpecialList()
        {
            return this.mOSASpecialsList;
        }

        public SGRankType GetRankType()
        {
            return this.mRankType;
        }

        public bool CanGainRankAward
        {
            get
            {
                return this.mCanGainRankAward;
            }
        }

        public bool GainedRankAward
        {
            get
            {
                return this.mGainedRankAward;
            }
        }

        protected override IEnumerator<Yieldable> DoStart()
        {
            // The map must exist before the list is parsed, because parsing each day adds its key.
            // A day repeated in the configuration makes Add throw.
            this.mOSTargetMissRewardMap = new Dictionary<OSActivityDayType, bool>();

            // 首先要获取开服活动天数信息
            mOSRankDayList = CommonExtensions.GetLan("OSRANK_DAY_LIST").Split('|').Stream().Map(i =>
            {
                // Each '|'-separated piece is one JSON OSRankDay, whose Day is cast straight to
                // OSActivityDayType.
                OSRankDay model = JsonUtility.FromJson<OSRankDay>(i);
                mOSTargetMissRewardMap.Add((OSActivityDayType)model.Day, false);
                return model;
            }).ToList();
            FuncPromptService.Ins.RegisterProvider(this, FuncPromptType.OSRANK, FuncPromptType.OSACTIVITY_RANK, FuncPromptType.OSRANK_DAY_1, FuncPromptType.OSRANK_DAY_2, FuncPromptType.OSRANK_DAY_3, FuncPromptType.OSRANK_DAY_4, FuncPromptType.OSRANK_DAY_5, FuncPromptType.OSRANK_DAY_6, FuncPromptType.OSRANK_DAY_7);

            // 限时任务模型
            mMissionModelList = mItemService.GetItemModels<MissionModel>(SGItemType.MISSION);

            yield break;
        }

        protected override void DoStop()
        {
        }

        public Yieldable BuySpecials(int specialsID, Action<bool> callBack = null)
        {
            // Runs the purchase as a job. The callback, if given, receives only whether the server
            // call succeeded, and no local state changes.
            return DoBuySpecials(specialsID, callBack).RunAsJob();
        }

        private IEnumerator<Yieldable> DoBuySpecials(int specialsID, Action<bool> callBack = null)
        {
            ServerResult result = mOSAS.BuySpecials(specialsID);
            // Yielding the result waits for the server reply before Succeed is read.
            yield return result;
            if (callBack.IsNotNull())
            {
                callBack(result.Succeed);
            }
        }

        public Yieldable GainRankAward(int awardID, Action<bool> callBack = null)
        {
            return DoGainRankAward(awardID, callBack).RunAsJob();
        }

        private IEnumerator<Yieldable> DoGainRankAward(int awardID, Action<bool> callBack = null)
        {
            // The callback gets the outcome before any success handling, so on success it runs
            // ahead of the prompt, the gained flag and the remind refresh.
            ServerResult result = mOSAS.GainRankAward(awardID);
            yield return result;
            if (callBack.IsNotNull())
            {
                callBack(result.Succeed);
            }
            if (result.Succeed)
            {
                ViewFacade.OpenPrompt("COMMON_GAIN_REWARD_SUCCESS_PROMPT".GetLan());
                this.mGainedRankAward = true;

                // Refetching remind info updates the player service's list, so CheckRankRedPoint
                // reads fresh data after the claim.
                yield return DoGetRemindInfo().RunAsJob();
            }
        }

        private IEnumerator<Yieldable> DoGetRemindInfo()
        {
            ServerResult result = mPlayerRS.GetRemindInfo();
            yield return result;
            if (result.Succeed)
            {
                // On failure the previous remind data is kept.
                RemindDTO dto = result.Response.GetBody<RemindDTO>();
                mPlayerService.SetOSActivityRemind(dto);
            }
        }

        /// <summary>
        /// 获取活动信息
        /// </summary>
        /// <param name="day">当天的天数</param>
        public void GetOSRankInfo(int day)
        {
            // Fire-and-forget: results arrive through the OnGetOSRankSucc event rather than a
            // return value.
            DoGetOSActivityInfo(day).RunAsJob();
        }

        /// <summary>
        /// 获取活动信息
        /// 排行数据、特价物品数据、是否可以领取排行奖，是否已经领取
        /// </summary>
        /// <param name="day">当天的天数</param>
        private IEnumerator<Yieldable> DoGetOSActivityInfo(int day)
        {
            ServerResult result = mOSAS.GetOSActivityInfo(day);
            yield return result;
            if (result.Succeed)
            {
                OSActivityDayDTO dto = result.Response.GetBody<OSActivityDayDTO>();
                // The server chooses the rank type. That rank is cleared before refilling, so
                // entries from an earlier fetch do not remain.
                mRankType = (SGRankType)dto.rankList.rankType;
                Rank rank = mRankService.GetRank(mRankType);
                rank.Clear();
                rank.Update(dto.rankList);

                // 特价物品列表
                mOSASpecialsList = dto.specialsList.Stream().Map(i =>
                {
                    // Each discounted item is built from its configured model by item ID, then
                    // given the server's per-item state.
                    OSActivitySpecialsModel osASModel = mItemService.GetItemModel<OSActivitySpecialsModel>(i.itemID);
                    OSActivitySpecials osAS = new OSActivitySpecials(osASModel);
                    osAS.Inner.UpdateSpecials(i);
                    return osAS;
                }).ToList();
                mCanGainRankAward = dto.canGainRankAward;
                mGainedRankAward = dto.gainedRankAward;

                // Listeners are triggered only after the rank, the items and both award flags are
                // in place.
                mAEG.OnGetOSRankSucc.Trigger(this);
            }
        }

        public void SetCurrSelectDay(int day)
        {
            this.mCurrSelectDay = day;
        }

        public int GetFuncPromptValue(FuncPromptType type)
        {
            // 开服排行
            if (type == FuncPromptType.OSACTIVITY_RANK)
            {
                // Uses the selected day rather than a day taken from the prompt type.
                return this.CheckRankRedPoint(this.mCurrSelectDay, FuncPromptType.OSACTIVITY_RANK);
            }
            // 开服活动
            if (type == FuncPromptType.OSRANK)
            {
                // The parent value is delegated back to the prompt service over the seven day
                // types answered below.
                return FuncPromptService.Ins.GetValue(
                    FuncPromptType.OSRANK_DAY_1,
                    FuncPromptType.OSRANK_DAY_2,
                    FuncPromptType.OSRANK_DAY_3,
                    FuncPromptType.OSRANK_DAY_4,
                    FuncPromptType.OSRANK_DAY_5,
                    FuncPromptType.OSRANK_DAY_6,
                    FuncPromptType.OSRANK_DAY_7);
            }
            // 开服活动每天的数据
            if (type == FuncPromptType.OSRANK_DAY_1 || type == FuncPromptType.OSRANK_DAY_2 || type == FuncPromptType.OSRANK_DAY_3 || type == FuncPromptType.OSRANK_DAY_4 || type == FuncPromptType.OSRANK_DAY_5 || type == FuncPromptType.OSRANK_DAY_6 || type == FuncPromptType.OSRANK_DAY_7)
            {
                OSActivityDayType dayType = this.CheckOSADayType(type);
                // Each day can contribute up to 2: one for a rank award in its remind entry and
                // one for a finished target mission. For example, day 3 with both gives 2.
                return CheckRankRedPoint((int)dayType, FuncPromptType.OSACTIVITY_RANK) + CheckTargetMissPoint(dayType);
            }
            return 0;
        }

        /// <summary>
        /// 检查排行目标任务是否需要红点
        /// </summary>
        /// <param name="type">类型</param>
        private int CheckTargetMissPoint(OSActivityDayType type)
        {
            // Only TARGET_1 missions of this day that are flagged Invalid and exist in the mission
            // service are considered, and the first match updates the cache.
            for (int i = 0; i < mMissionModelList.Count; i++)          // 遍历限时任务模型
            {
                var missionModel = mMissionModelList[i];
                if (missionModel is TimeLimitedMissionModel)
                {
                    TimeLimitedMissionModel osModel = (TimeLimitedMissionModel)missionModel;
                    Mission mission;
                    if (osModel.TabType == OSActivityTabType.TARGET_1 && osModel.DayType == type && osModel.Invalid && mMissionService.GetMission(osModel.ItemID, out mission))
                    {
                        mOSTargetMissRewardMap[type] = mission.IsFinished;
                        break;
                    }
                }
            }
            // With no match, the cached value from an earlier check, or the initial false, is
            // returned. A day absent from the configuration is not a key, so the lookup throws.
            return mOSTargetMissRewardMap[type] ? 1 : 0;
        }

        /// <summary>
        /// 检查排行是否需要红点
        /// </summary>
        /// <param name="day">天数  当天为1</param>
        private int CheckRankRedPoint(int day, FuncPromptType type)
        {
            bool hasRankAward = false;
            var list = mPlayerService.GetOSActivityRemindList();
            // The first remind entry for the day decides the result; no entry gives zero.
            for (int i = 0; i < list.Count; i++)
            {
                OSActivityRemind item = list[i];
                if (item.Day == day)
                {
                    hasRankAward = item.HasRankAward;
                    // For the OSACTIVITY_HALF_BUY type, the discounted-item flag replaces the rank
                    // award flag.
                    if (type == FuncPromptType.OSACTIVITY_HALF_BUY)
                    {
                        hasRankAward = item.HasSpecials;
                    }
                    break;
                }
            }
            return hasRankAward ? 1 : 0;
        }

        /// <summary>
        /// Maps OSRANK_DAY prompt types to days. Any other type, DAY_1 included, gets the DAY_1
        /// default.
        /// </summary>
        private OSActivityDayType CheckOSADayType(FuncPromptType type)
        {
            OSActivityDayType result = OSActivityDayType.OSACTIVITY_DAY_1;
            switch (type)
            {
                case FuncPromptType.OSRANK_DAY_2:
                    result = OSActivityDayType.OSACTIVITY_DAY_2;
                    break;
                case FuncPromptType.OSRANK_DAY_3:
                    result = OSActivityDayType.OSACTIVITY_DAY_3;
                    break;
                case FuncPromptType.OSRANK_DAY_4:
                    result = OSActivityDayType.OSACTIVITY_DAY_4;
                    break;
                case FuncPromptType.OSRANK_DAY_5:
                    result = OSActivityDayType.OSACTIVITY_DAY_5;
                    break;
                case FuncPromptType.OSRANK_DAY_6:
                    result = OSActivityDayType.OSACTIVITY_DAY_6;
                    break;
                case FuncPromptType.OSRANK_DAY_7:
                    result = OSActivityDayType.OSACTIVITY_DAY_7;
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
