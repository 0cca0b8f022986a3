/*
 * Main mission configuration. Its main type and weight order missions of one state in
 * MissionPack.CompareMainMission: main type first, then lower weight earlier.
 */
using System;
using UnityEngine;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 主线任务。
    /// </summary>
    [Serializable]
    class MainMissionModel : MissionModel
    {
        [SerializeField]
        private string mainMissionType;

        [SerializeField]
        private int weight;

        public MainMissionModel()
        {
        }

        public SGMainMissionType MainMissionType
        {
            // Parsed from the stored string on every read.
            get { return mainMissionType.ToEnum<SGMainMissionType>(); }
        }

        public int Weight
        {
            get { return weight; }
        }
    }
}
