/*
 * Mission model that adds an award description and a maximum count, both read-only from
 * Unity-serialized fields.
 */
using System;

using UnityEngine;

namespace Assets.Src.SG.M.MMission.Domain
{
    [Serializable]
    internal class LegionAMissionModel : MissionModel
    {
        [SerializeField]
        private string awardDesc;
        [SerializeField]
        private int maxMissNum;

        public string AwardDesc
        {
            get { return awardDesc; }
        }

        public int MaxMissNum
        {
            get { return maxMissNum; }
        }
    }
}
