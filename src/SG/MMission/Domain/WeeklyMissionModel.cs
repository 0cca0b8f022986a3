/*
 * Weekly mission configuration holding a star count and a pack alias. Within one state,
 * CompareWeeklyMission places missions with more stars first.
 */
using System;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 系统任务 <entity>id:2303>。
    /// </summary>
    [Serializable]
    class WeeklyMissionModel : MissionModel
    {
        [SerializeField]
        private int star;

        [SerializeField]
        private string packAlias;

        public WeeklyMissionModel()
        {
        }

        /// <summary>
        /// 星星数量。
        /// </summary>
        public int Star
        {
            get { return star; }
        }

        public string PackAlias
        {
            get { return packAlias; }
        }
    }
}
