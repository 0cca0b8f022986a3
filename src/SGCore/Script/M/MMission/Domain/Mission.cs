/*
 * Holds a mission's runtime state, its condition list and its award list on top of its
 * MissionModel. Changes come only through the explicit InnerMission members reached via Inner:
 * Update rebuilds the state and conditions from a MissionDTO, UpdateState changes only the state,
 * and SetAward stores the awards. The public Is* properties each compare the current state with
 * one MissionState value.
 */
using Assets.Src.SG.M.MCommon.Report.Domain.Legion;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

using System.Collections.Generic;

namespace Assets.Src.SG.M.MMission.Domain
{
    public class Mission : Core.Framework.Domain.BasicItem<MissionModel>, InnerMission
    {
        private MissionState mState;
        private IList<MissionCondition> mConditionList;
        /// <summary>
        /// Stays null until InnerMission.SetAward is called, so AwardList can return null.
        /// </summary>
        private IList<Core.Framework.Domain.Award> mAwardList;

        public Mission(MissionModel model) : base(model)
        {
            mConditionList = new List<MissionCondition>();
        }

        #region 接口

        public InnerMission Inner
        {
            get { return this; }
        }

        public override long ID
        {
            get { return ItemID; }
        }

        void InnerMission.SetAward(IList<Core.Framework.Domain.Award> awardList)
        {
            mAwardList = awardList;
        }

        void InnerMission.Update(MissionDTO dto)
        {
            // Converts the DTO's numeric state directly into MissionState.
            mState = (MissionState)dto.missionState;
            // The list is cleared and refilled rather than replaced, so code holding a reference
            // from ConditionList sees the new conditions.
            mConditionList.Clear();
            dto.conditions.Stream().ForEach((i) => { mConditionList.Add(SetMissionCondition(i)); });
        }

        /// <summary>
        /// Copies one DTO condition into a MissionCondition. The display strings start as plain
        /// numbers, for example current 1500 and expect 3000 give "1500" and "3000". When the
        /// model's ConditionFormat is true, Format_resource is used for both instead.
        /// </summary>
        private MissionCondition SetMissionCondition(MissionConditionDTO dto)
        {
            MissionCondition condition = new MissionCondition();
            // Each condition gets its own list, which the DTO's capOccupylegions then fill with
            // one ReportLegionInfo each.
            condition.CapOccupylegions = new List<ReportLegionInfo>();
            condition.ID = dto.id;
            condition.Current = dto.current;
            condition.Expect = dto.expect;
            condition.ShowCurrent = dto.current + "";
            condition.ShowExpect = dto.expect + "";

            if (Model.ConditionFormat)
            {
                condition.ShowCurrent = dto.current.Format_resource();
                condition.ShowExpect = dto.expect.Format_resource();
            }
            condition.Satisfy = dto.satisfy;

            dto.capOccupylegions.Stream().ForEach((i) =>
            { condition.CapOccupylegions.Add(new ReportLegionInfo(i)); });

            condition.CapOccupyTime = dto.capOccupyTime;
            return condition;
        }

        void InnerMission.UpdateState(MissionState state)
        {
            mState = state;
        }

        #endregion

        public IList<MissionCondition> ConditionList
        {
            get { return mConditionList; }
        }

        public IList<Core.Framework.Domain.Award> AwardList
        {
            get { return mAwardList; }
        }

        public bool IsLock
        {
            get { return (mState == MissionState.LOCK); }
        }

        public bool IsUnLock
        {
            get { return (mState == MissionState.UNLOCK); }
        }

        public bool IsAcceptable
        {
            get { return (mState == MissionState.ACCEPTABLE); }
        }

        public bool IsAccepted
        {
            get { return (mState == MissionState.ACCEPTED); }
        }

        public bool IsFinished
        {
            get { return (mState == MissionState.FINISHED); }
        }

        public bool IsRewarded
        {
            get { return (mState == MissionState.REWARDED); }
        }

        public bool IsInvalid
        {
            get { return (mState == MissionState.INVALID); }
        }

        /// <summary>
        /// True for every state except FINISHED and REWARDED, so LOCK, UNLOCK, ACCEPTABLE, ACCEPTED
        /// and INVALID all count.
        /// </summary>
        public bool IsUnfinishedAndUnrewarded
        {
            get { return (mState != MissionState.FINISHED &&
                mState != MissionState.REWARDED); }
        }

        public MissionState State
        {
            get { return mState; }
        }
    }
}
