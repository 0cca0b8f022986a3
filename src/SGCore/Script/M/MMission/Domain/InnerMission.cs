/*
 * Update hooks for one mission: setting its award list, applying its server data object and
 * changing its state.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 任务的内部接口：只由 MissionService 用来更新任务
    /// </summary>
    public interface InnerMission
    {
        void SetAward(IList<Core.Framework.Domain.Award> awardList);

        void Update(MissionDTO dto);

        void UpdateState(MissionState state);
    }
}
