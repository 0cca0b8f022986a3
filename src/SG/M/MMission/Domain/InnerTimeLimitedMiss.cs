/*
 * A single hook that links a time-limited mission to its Mission.
 */
namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 限时任务的内部接口：关联服务器下发的任务
    /// </summary>
    internal interface InnerTimeLimitedMiss
    {
        void UpdateMiss(Mission m);
    }
}
