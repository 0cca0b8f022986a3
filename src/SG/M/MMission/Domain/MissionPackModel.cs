/*
 * Serializable configuration for a mission pack: description, pack and mission type names, and the
 * refresh cost formula. The type names are turned into enums when read.
 */
using Assets.Src.Core.Framework.Domain;
using System;
using Assets.Src.SG.Server.Enum;
using UnityEngine;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    public class MissionPackModel : BasicItemModel
    {
        [SerializeField]
        private string desc;

        [SerializeField]
        private string packType;

        [SerializeField]
        private string missionType;

        [SerializeField]
        private string refreshPackCostFx;

        public MissionPackModel()
        {
        }

        public string Desc
        {
            get { return desc; }
        }

        public SGMissionPackType MissionPackType
        {
            // Parses the stored string through ToEnum on each read.
            get { return packType.ToEnum<SGMissionPackType>(); }
        }

        public SGMissionType MissionType
        {
            get { return missionType.ToEnum<SGMissionType>(); }
        }

        /// <summary>
        /// Subclasses override this to tag period and time-limited packs with their own item types.
        /// </summary>
        public override SGItemType ItemType
        {
            get
            {
                return SGItemType.MISSION_PACK;
            }
        }

        public string RefreshPackCostFx
        {
            get { return refreshPackCostFx; }
        }
    }
}
