/*
 * Abstract, serializable base for mission models. It adds a description, a mission type stored as
 * a string and parsed into SGMissionType, and a flag that makes Mission format its condition
 * values. It also fixes the item type to MISSION.
 */
using Assets.Src.SG.Server.Enum;

using System;

using UnityEngine;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    public abstract class MissionModel : Core.Framework.Domain.BasicItemModel
    {
        [SerializeField]
        private string desc;
        [SerializeField]
        private string missionType;
        [SerializeField]
        private bool conditionFormat;

        protected MissionModel() { }

        #region 接口

        public override SGItemType ItemType
        {
            get { return SGItemType.MISSION; }
        }

        #endregion

        public string Desc
        {
            get { return desc; }
        }

        /// <summary>
        /// Read by Mission when it builds conditions, where true switches the displayed current and
        /// expected values to Format_resource output.
        /// </summary>
        public bool ConditionFormat
        {
            get { return conditionFormat; }
        }

        /// <summary>
        /// Parses the stored string with ToEnum on every read, so the string must name an
        /// SGMissionType value.
        /// </summary>
        public SGMissionType MissionType
        {
            get { return CommonExtensions.ToEnum<SGMissionType>(missionType); }
        }
    }
}
