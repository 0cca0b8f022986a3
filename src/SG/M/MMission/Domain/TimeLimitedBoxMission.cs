/*
 * Time-limited mission with no behavior beyond TimeLimitedMission; its constructor passes the
 * model straight on.
 */
using FF.Common;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 限时物品任务。。
    /// </summary>
    class TimeLimitedBoxMission : TimeLimitedMission
    {
        public TimeLimitedBoxMission(MissionModel model)
            : base(model)
        {
        }
    }

}
