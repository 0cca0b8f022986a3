/*
 * A single hook that links a login-goal mission to its Mission.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 登录目标任务的内部接口：关联服务器下发的任务
    /// </summary>
    internal interface InnerLogionGoalMiss
    {
        void UpdateMiss(Mission m);
    }
}
