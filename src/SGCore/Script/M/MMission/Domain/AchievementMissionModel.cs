/*
 * Mission model that adds an award description and an achievement progress value, both read-only
 * properties backed by Unity-serialized fields.
 */
using System;

using UnityEngine;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    internal class AchievementMissionModel : MissionModel
    {
        [SerializeField]
        private string awardDesc;
        [SerializeField]
        private int achProgress;

        public string AwardDesc
        {
            get { return awardDesc; }
        }

        public int AchProgress
        {
            get { return achProgress; }
        }
    }
}
