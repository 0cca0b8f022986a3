/*
 * LogionGoalMission subtype with no added behavior, whose constructor only forwards the model.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    internal class LogionGoalBoxMission : LogionGoalMission
    {
        public LogionGoalBoxMission(MissionModel model) : base(model)
        {
        }
    }
}
