/*
 * Interface for refreshing a produce task from its task DTO and time trigger DTO. It also exposes
 * the task's time trigger and a hook called on removal.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.System.Domain;

namespace Assets.Src.SG.M.MProduction.Domain
{
    /// <summary>
    /// 生产任务的内部接口（Producer、ProductionService 更新服务器数据用）
    /// </summary>
    internal interface ProduceTask_internal
    {
        TimeTrigger TimeTrigger { get; }

        void Update(ProduceTaskDTO taskDTO, TimeTriggerDTO ttDTO);

        void OnRemoved();
    }
}
