/*
 * Serializable daily mission model that adds an unlock level, award and activeness descriptions, a
 * list of string parameters and a default-visibility flag, all exposed through read-only
 * properties.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    internal class DailyMissionModel : MissionModel
    {
        /// <summary>
        /// Serialized level value exposed unchanged through UnlockLevel, with no check or
        /// conversion applied here.
        /// </summary>
        [SerializeField]
        private int unlockLevel;
        /// <summary>
        /// 任务奖励描述
        /// </summary>
        [SerializeField]
        private string awardDesc;
        /// <summary>
        /// 活跃奖励描述
        /// </summary>
        [SerializeField]
        private string activenessDesc;
        [SerializeField]
        private List<string> paramsList;
        /// <summary>
        /// 默认是否显示
        /// </summary>
        [SerializeField]
        private bool defaultAppear;

        public int UnlockLevel
        {
            get { return unlockLevel; }
        }

        public string AwardDesc
        {
            get { return awardDesc; }
        }

        public string ActivenessDesc
        {
            get { return activenessDesc; }
        }

        /// <summary>
        /// Returns the serialized list itself rather than a copy, so callers that change it change
        /// the model.
        /// </summary>
        public List<string> ViewParamsList
        {
            get { return paramsList; }
        }

        public bool DefaultAppear
        {
            get { return defaultAppear; }
        }
    }
}
