/*
 * Serializable mission model for goal missions. It stores the tab and day types as strings and
 * parses them into OSActivityTabType and OSActivityDayType whenever they are read. It also holds a
 * progress description, an expected condition value and a parameter list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    internal class LogionGoalMissionModel : MissionModel
    {
        [SerializeField]
        private string tabType;
        /// <summary>
        /// 进度描述
        /// </summary>
        [SerializeField]
        private string progressDesc;
        [SerializeField]
        private string dayType;
        [SerializeField]
        private int conditionExpectVal;
        [SerializeField]
        private List<string> paramsList;

        /// <summary>
        /// Parses the stored string with ToEnum on every read, so the string must name an
        /// OSActivityTabType value.
        /// </summary>
        public OSActivityTabType TabType
        {
            get { return CommonExtensions.ToEnum<OSActivityTabType>(tabType); }
        }

        public string ProgressDesc
        {
            get { return progressDesc; }
        }

        /// <summary>
        /// Parses the stored string on every read, the same way as TabType, so the string must name
        /// an OSActivityDayType value.
        /// </summary>
        public OSActivityDayType DayType
        {
            get { return CommonExtensions.ToEnum<OSActivityDayType>(dayType); }
        }

        public int ConditionExpectVal
        {
            get { return conditionExpectVal; }
        }

        /// <summary>
        /// Returns the serialized list itself rather than a copy.
        /// </summary>
        public List<string> ParamsList
        {
            get { return paramsList; }
        }
    }
}
