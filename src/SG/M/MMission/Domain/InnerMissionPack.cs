/*
 * Write-side interface for a mission pack: it replaces or updates missions, removes one by item
 * ID, and applies the pack's data and its star count.
 */
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 任务包的内部接口：只由 MissionService 用来更新任务包
    /// </summary>
    internal interface InnerMissionPack
    {
        void UpdateMissionList(IList<Mission> missionList);

        void UpdateMission(Mission mission);

        void RemoveMission(int itemID);

        void UpdateMissionPack(MissionPackDTO dto);

        void UpdateMissionPackStar(int star);
    }
}
