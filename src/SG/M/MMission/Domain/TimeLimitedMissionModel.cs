/*
 * Serializable configuration for a time-limited activity mission. It holds tab and day types as
 * strings parsed to enums when read, a progress text, the expected condition value, a parameter
 * list and an invalid flag.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{
    /// <summary>
    /// 限时活动任务模型。
    /// </summary>
    [Serializable]
    class TimeLimitedMissionModel : MissionModel
    {
        [SerializeField]
        private string tabType;

        [SerializeField]
        private string progressDesc;

        [SerializeField]
        private string dayType;

        /// <summary>
        /// Also exposed through TimeLimitedMission.ConditionExpectVal.
        /// </summary>
        [SerializeField]
        private int conditionExpectVal;

        [SerializeField]
        private List<string> paramsList;

        [SerializeField]
        private bool invalid;

        public TimeLimitedMissionModel()
        {
        }

        /// <summary>
        /// Parsed through ToEnum on every read.
        /// </summary>
        public OSActivityTabType TabType
        {
            get { return tabType.ToEnum<OSActivityTabType>(); }
        }

        public string ProgressDesc
        {
            get { return progressDesc; }
        }

        public OSActivityDayType DayType
        {
            get { return dayType.ToEnum<OSActivityDayType>(); }
        }

        public int ConditionExpectVal
        {
            get { return conditionExpectVal; }
        }

        /// <summary>
        /// Returns the stored list itself, so a caller's changes alter the model.
        /// </summary>
        public List<string> ParamsList
        {
            get { return paramsList; }
        }

        public bool Invalid
        {
            get { return invalid; }
        }
    }
}
