/*
 * Daily mission row view data that extends the shared mission fields with a lock message and an
 * activeness description, both taken from the mission's daily model.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MPackages.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MMission.View
{
    class DailyMissionItemViewData : MissionItemViewData
    {
        protected override void Init() 
        {
            base.Init();
            DailyDesc = NewVal(string.Empty);
        }

        public ObsVal<string> DailyDesc { get; private set; }

        public override void UpdateMissionData(Mission mission)
        {
            base.UpdateMissionData(mission);
            // The model must be a DailyMissionModel for this cast to succeed.
            DailyMissionModel dmModel = (DailyMissionModel)(object)mission.Model;
            // The unlock level is inserted into the localized text, which is then marked red
            // through FormatRed; in the other case LockDesc is set to empty.
            LockDesc.Value = mission.IsUnLock ? "MISSION_ACTIVENESS_MISSION_LOCK_DESC".GetLan().Formatx(new object[] { dmModel.UnlockLevel }).FormatRed() : string.Empty;
            DailyDesc.Value = dmModel.ActivenessDesc;
        }
    }
}
