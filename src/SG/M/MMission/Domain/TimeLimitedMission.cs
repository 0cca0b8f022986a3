/*
 * Pairs a time-limited mission's configuration with the live Mission, which may be absent. The
 * mission is attached later through Inner.UpdateMiss and read back with HasMission and GetMission.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using FF.Common;

namespace Assets.Src.SG.M.MMission.Domain
{
    class TimeLimitedMission : InnerTimeLimitedMiss
    {
        /// <summary>
        /// 任务描述。
        /// </summary>
        private TimeLimitedMissionModel mModel;

        private Mission mMission;

        public TimeLimitedMission(
            MissionModel model)
        {
            // Throws InvalidCastException unless the model is a TimeLimitedMissionModel.
            mModel = (TimeLimitedMissionModel)model;
        }

        public InnerTimeLimitedMiss Inner
        {
            get { return this; }
        }

        /// <summary>
        /// Passing null detaches the mission, after which HasMission returns false.
        /// </summary>
        void InnerTimeLimitedMiss.UpdateMiss(Mission m)
        {
            mMission = m;
        }

        public TimeLimitedMissionModel Model
        {
            get { return mModel; }
        }

        public int ConditionExpectVal
        {
            get { return Model.ConditionExpectVal; }
        }

        public bool HasMission()
        {
            return mMission.IsNotNull();
        }

        public Mission GetMission()
        {
            return mMission;
        }
    }
}
