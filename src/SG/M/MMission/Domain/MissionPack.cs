/*
 * Holds one mission pack's missions and keeps a second, sorted view of them whose order depends on
 * the pack's mission type. State arrives through the explicitly implemented InnerMissionPack
 * methods. UpdateMissionPack sets star, refresh count and type from a DTO. The list methods
 * replace, upsert or remove missions, re-sort through CompareMission and, for single-mission
 * changes, fire events on MissionEventGroup. Readers get the sorted view filtered by type through
 * Missions, counts through CountMission, and lookups by item id through GetMission. The comparer
 * is chosen from mMissionType, so the DTO must be applied before the missions for them to be
 * ordered for the right type.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Common;
using FF.Common.Stream;
using System;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// The update methods are explicit interface members, which keeps them off the class's public
    /// surface; callers reach them through Inner.
    /// </summary>
    class MissionPack : BasicItem<MissionPackModel>, InnerMissionPack
    {
        /// <summary>
        /// Star count from the DTO or UpdateMissionPackStar, returned by GetMaxStar.
        /// </summary>
        private int mStar;

        /// <summary>
        /// Refresh count, set only by UpdateMissionPack.
        /// </summary>
        private int mRefreshNum;

        /// <summary>
        /// Selects the filter in Missions and CountMission and the comparer in CompareMission.
        /// Until UpdateMissionPack runs, it holds the enum's default value.
        /// </summary>
        private SGMissionType mMissionType;

        /// <summary>
        /// 无法排序的任务列表
        /// </summary>
        private IList<Mission> mMissionList;

        /// <summary>
        /// 可以排序的任务列表
        /// </summary>
        private Stream<Mission> mMissions;

        public MissionPack(MissionPackModel model)
            : base(model)
        {
            // Starts with an empty list and a stream over it, so Missions and CountMission work
            // before any update arrives.
            mMissionList = new List<Mission>();
            mMissions = mMissionList.Stream();
        }

        /// <summary>
        /// Returns this pack typed as InnerMissionPack, the only way to call its explicitly
        /// implemented update methods.
        /// </summary>
        public InnerMissionPack Inner
        {
            get { return this; }
        }

        public int RefreshNum
        {
            get { return mRefreshNum; }
        }

        /// <summary>
        /// Runs the model's RefreshPackCostFx formula through LuaUtils, passing this pack under the
        /// key "missionPack" so the formula can read it.
        /// </summary>
        public long CountRefreshCost()
        {
            var dict = new Dictionary<string, object>();
            dict["missionPack"] = this;
            return LuaUtils.RunFxGetLong(Model.RefreshPackCostFx, dict, true);
        }

        public SGMissionType MissionType
        {
            get { return mMissionType; }
        }

        /// <summary>
        /// Copies the filtered, sorted Missions into a new list on every read.
        /// </summary>
        public IList<Mission> MissionList
        {
            get { return Missions.ToList(); }
        }

        public Stream<Mission> Missions
        {
            get
            {
                // 根据任务类型筛选任务。
                if (mMissionType == SGMissionType.MAIN)
                {
                    // Main missions show while acceptable, accepted or finished.
                    return mMissions.Filter(i => i.State.IsIn(MissionState.ACCEPTABLE, MissionState.ACCEPTED, MissionState.FINISHED));
                }
                else if (mMissionType == SGMissionType.WEEKLY)
                {
                    return mMissions.Filter(i => !i.IsRewarded);
                }
                else if (mMissionType == SGMissionType.DAILY)
                {
                    return mMissions.Filter(i =>
                    {
                        // The cast throws InvalidCastException unless every mission in a DAILY
                        // pack carries a DailyMissionModel.
                        var model = (DailyMissionModel)i.Model;
                        // A mission that appears by default stays until rewarded; any other shows
                        // only once FINISHED.
                        if (model.DefaultAppear)
                        {
                            return i.State != MissionState.REWARDED;
                        }
                        else
                        {
                            return i.State == MissionState.FINISHED;
                        }
                    });
                }
                else if (mMissionType == SGMissionType.DAILY_PROGRESS)
                {
                    return mMissions.Filter(i => i.State.IsIn(MissionState.ACCEPTED, MissionState.FINISHED));
                }
                else if (mMissionType == SGMissionType.ACHI_PROGRESS)
                {
                    return mMissions.Filter(i => i.State.IsIn(MissionState.ACCEPTED, MissionState.FINISHED));
                }
                else if (mMissionType.IsIn(SGMissionType.LOGIN_GOAL_BOX, SGMissionType.LOGIN_GOAL_PAY_PLAN))
                {
                    // Login goal box and pay plan packs show every mission, in sorted order.
                    return mMissions;
                }
                // Any other type, LOGIN_GOAL included, keeps UNLOCK, ACCEPTED and FINISHED.
                return mMissions.Filter(i => i.State.IsIn(MissionState.UNLOCK, MissionState.ACCEPTED, MissionState.FINISHED));
            }
        }

        /// <summary>
        /// Walks the unsorted list and skips missions whose state the pack type excludes. It then
        /// counts those that pass func, or every remaining one when func is null. Its state sets
        /// are written separately from Missions, so for DAILY it counts UNLOCK, ACCEPTED and
        /// FINISHED without reading DefaultAppear. Example: a WEEKLY pack has three missions, one
        /// of them rewarded, and func checks FINISHED; if one of the other two is finished, the
        /// result is 1.
        /// </summary>
        public int CountMission(Func<Mission, bool> func = null)
        {
            int sum = 0;
            for (int i = 0; i < mMissionList.Count; i++)
            {
                var mission = mMissionList[i];
                var state = mission.State;

                // 早期排除无效任务。
                if (mMissionType == SGMissionType.MAIN)
                {
                    switch (state)
                    {
                        case MissionState.ACCEPTABLE:
                        case MissionState.ACCEPTED:
                        case MissionState.FINISHED:
                            break;
                        default: continue;
                    }
                }
                else if (mMissionType == SGMissionType.WEEKLY)
                {
                    if (mission.IsRewarded)
                    {
                        continue;
                    }
                }
                else if (mMissionType == SGMissionType.DAILY)
                {
                    switch (state)
                    {
                        case MissionState.UNLOCK:
                        case MissionState.ACCEPTED:
                        case MissionState.FINISHED:
                            break;
                        default: continue;
                    }
                }
                else if (mMissionType == SGMissionType.DAILY_PROGRESS)
                {
                    switch (state)
                    {
                        case MissionState.ACCEPTED:
                        case MissionState.FINISHED:
                            break;
                        default: continue;
                    }
                }
                else if (mMissionType == SGMissionType.ACHI_PROGRESS)
                {
                    switch (state)
                    {
                        case MissionState.ACCEPTED:
                        case MissionState.FINISHED:
                            break;
                        default: continue;
                    }
                }
                else if (mMissionType == SGMissionType.LOGIN_GOAL ||
                    mMissionType == SGMissionType.LOGIN_GOAL_BOX ||
                    mMissionType == SGMissionType.LOGIN_GOAL_PAY_PLAN
                    )
                {
                    // 登录目标， 这三种情况不筛选满足某种条件的任务。
                }
                else
                {
                    switch (state)
                    {
                        case MissionState.UNLOCK:
                        case MissionState.ACCEPTED:
                        case MissionState.FINISHED:
                            break;
                        default: continue;
                    }
                }
                // With a null func, every mission that passed the state check is counted.
                if (func.IsNotNull())
                {
                    if (func(mission))
                    {
                        sum++;
                    }
                }
                else
                {
                    sum++;
                }
            }
            return sum;
        }

        public int GetMaxStar()
        {
            return mStar;
        }

        /// <summary>
        /// Linear search of the unsorted list that returns the first match by item id. On a miss,
        /// result is null and the method returns false.
        /// </summary>
        public bool GetMission(int itemID, out Mission result)
        {
            for (int i = 0; i < mMissionList.Count; i++)
            {
                var o = mMissionList[i];
                if (o.ItemID == itemID)
                {
                    result = o;
                    return true;
                }
            }
            result = null;
            return false;
        }

        /// <summary>
        /// Keeps the given list itself, not a copy, so later UpdateMission and RemoveMission change
        /// the caller's list. It fires no event.
        /// </summary>
        void InnerMissionPack.UpdateMissionList(IList<Mission> missionList)
        {
            mMissionList = missionList;
            CompareMission();
        }

        /// <summary>
        /// Replaces the mission with the same item id or appends it, then re-sorts before raising
        /// onMissionChanged, so listeners read the new order.
        /// </summary>
        void InnerMissionPack.UpdateMission(Mission mission)
        {
            int index = mMissionList.SearchIndex(i => i.ItemID == mission.ItemID);
            if (index != -1)
            {
                mMissionList[index] = mission;
            }
            else
            {
                mMissionList.Add(mission);
            }
            CompareMission();
            E.onMissionChanged.Trigger(this, mission);
        }

        /// <summary>
        /// Removes the first mission with this id if one exists. The re-sort and onMissionRemoved
        /// happen even when no mission matched.
        /// </summary>
        void InnerMissionPack.RemoveMission(int itemID)
        {
            int index = mMissionList.SearchIndex(i => i.ItemID == itemID);
            if (index != -1)
            {
                mMissionList.RemoveAt(index);
            }
            CompareMission();
            E.onMissionRemoved.Trigger(this, itemID);
        }

        /// <summary>
        /// Rebuilds mMissions from the current list with the comparer for the pack type.
        /// Achievements of all three kinds, and login goal box and pay plan packs, order by state
        /// then id. Weekly adds star, daily adds unlock level, and main adds main type and weight.
        /// Every other type orders by id alone.
        /// </summary>
        private void CompareMission()
        {
            var missions = mMissionList.Stream();
            if (mMissionType == SGMissionType.MAIN)
            {
                missions = missions.Sort(CompareMainMission);
            }
            else if (mMissionType == SGMissionType.WEEKLY)
            {
                missions = missions.Sort(CompareWeeklyMission);
            }
            else if (mMissionType == SGMissionType.DAILY)
            {
                missions = missions.Sort(CompareDailyMission);
            }
            else if (mMissionType.IsIn(
                                SGMissionType.ACHIEVEMENT,
                                SGMissionType.LEGION_ACHI,
                                SGMissionType.PLAYER_ACHI
                    ))
            {
                missions = missions.Sort(CompareAchievement);
            }
            else if (MissionType.IsIn(SGMissionType.LOGIN_GOAL_BOX, SGMissionType.LOGIN_GOAL_PAY_PLAN))
            {
                missions = missions.Sort(CompareTimeLimited);
            }
            else
            {
                missions = missions.Sort(DefaultCompareMissionItem);
            }
            this.mMissions = missions;
        }

        /// <summary>
        /// Sets the type without re-sorting; the current order stays as the previous type's until
        /// the list changes again.
        /// </summary>
        void InnerMissionPack.UpdateMissionPack(MissionPackDTO dto)
        {
            this.mStar = dto.star;

            this.mRefreshNum = dto.refreshNum;

            this.mMissionType = (SGMissionType)dto.missionType;
        }

        void InnerMissionPack.UpdateMissionPackStar(int star)
        {
            mStar = star;
        }

        /// <summary>
        /// The pack's ID is its item id.
        /// </summary>
        public override long ID
        {
            get { return ItemID; }
        }

        /// <summary>
        /// Looks the event group up through EventHelper on each access.
        /// </summary>
        private MissionEventGroup E
        {
            get
            {
                return EventHelper.Ins.Get<MissionEventGroup>();
            }
        }

        /// <summary>
        /// Higher MissionState values come first; within one state, lower item ids come first. For
        /// ids 5 and 9 in the same state the result is 5 - 9 = -4, so 5 sorts first.
        /// </summary>
        private int CompareAchievement(Mission a, Mission b)
        {
            if (a.State == b.State)
            {
                return a.ItemID - b.ItemID;
            }
            return b.State - a.State;
        }

        private int DefaultCompareMissionItem(Mission a, Mission b)
        {
            return a.ItemID - b.ItemID;
        }

        /// <summary>
        /// Same order as CompareAchievement: state descending, then item id ascending.
        /// </summary>
        private int CompareTimeLimited(Mission a, Mission b)
        {
            if (a.State == b.State)
            {
                return a.ItemID - b.ItemID;
            }
            return b.State - a.State;
        }

        /// <summary>
        /// Within one state, lower UnlockLevel sorts first (level 10 before level 20), then lower
        /// item id. Both models must be DailyMissionModel or the cast throws.
        /// </summary>
        private int CompareDailyMission(Mission a, Mission b)
        {
            if (a.State == b.State)
            {
                var ma = (DailyMissionModel)a.Model;

                var mb = (DailyMissionModel)b.Model;

                if (ma.UnlockLevel == mb.UnlockLevel)
                {
                    return a.ItemID - b.ItemID;
                }
                return ma.UnlockLevel - mb.UnlockLevel;
            }
            return b.State - a.State;
        }

        /// <summary>
        /// Casts before comparing states, so every mission in a WEEKLY pack needs a
        /// WeeklyMissionModel. Within one state, more stars come first: stars 3 and 1 give 1 - 3 =
        /// -2, so the three-star mission leads.
        /// </summary>
        private int CompareWeeklyMission(Mission a, Mission b)
        {
            var ma = (WeeklyMissionModel)a.Model;

            var mb = (WeeklyMissionModel)b.Model;

            if (a.State == b.State)
            {
                if (ma.Star == mb.Star)
                {
                    return a.ItemID - b.ItemID;
                }
                return mb.Star - ma.Star;
            }
            return b.State - a.State;
        }

        /// <summary>
        /// Within one state, orders by the SGMainMissionType value, then ascending Weight, then
        /// item id.
        /// </summary>
        private int CompareMainMission(Mission a, Mission b)
        {
            if (b.State == a.State)
            {
                var ma = (MainMissionModel)a.Model;

                var mb = (MainMissionModel)b.Model;

                if (ma.MainMissionType == mb.MainMissionType)
                {
                    if (ma.Weight == mb.Weight)
                    {
                        return a.ItemID - b.ItemID;
                    }
                    return ma.Weight - mb.Weight;
                }
                return ma.MainMissionType - mb.MainMissionType;
            }
            return b.State - a.State;
        }
    }
}
