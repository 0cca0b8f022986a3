/*
 * Daily mission configuration. In MissionPack.Missions, DefaultAppear decides whether a daily
 * mission shows until rewarded or only once finished.
 */
using System;
using UnityEngine;
using Assets.Src.SG.Server;

namespace Assets.Src.SG.M.MMission.Domain
{

    /// <summary>
    /// 日常任务模型。
    /// </summary>
    [Serializable]
    class DailyMissionModel : MissionModel
    {
        [SerializeField]
        private bool defaultAppear;

        public DailyMissionModel()
        {
        }

        public bool DefaultAppear
        {
            get { return defaultAppear; }
        }
    }
}
