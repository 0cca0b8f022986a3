/*
 * Wraps a LogionGoalMissionModel and, optionally, a linked Mission. The link is set only through
 * the explicit InnerLogionGoalMiss.UpdateMiss, which is reached via Inner, and HasMission and
 * GetMission report and return it.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    internal class LogionGoalMission : InnerLogionGoalMiss
    {
        private LogionGoalMissionModel mModel;
        private Mission mMission;

        public LogionGoalMission(MissionModel model)
        {
            // The cast throws InvalidCastException if the model passed in is not a
            // LogionGoalMissionModel.
            mModel = (LogionGoalMissionModel)model;
        }

        #region 接口

        public InnerLogionGoalMiss Inner
        {
            get { return this; }
        }

        void InnerLogionGoalMiss.UpdateMiss(Mission m)
        {
            mMission = m;
        }

        #endregion

        public LogionGoalMissionModel Model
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
            // Returns null until UpdateMiss has linked a mission, so check HasMission first.
            return mMission;
        }
    }
}
