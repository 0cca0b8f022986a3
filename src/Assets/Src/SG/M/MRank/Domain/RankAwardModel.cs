/*
 * Serializable config for one rank reward band. It holds the award type as a string, parsed to
 * RankAwardType on each read, the inclusive min and max place, and a description. It reports
 * itself as a RANK_AWARD item.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MRank.Domain
{
    /// <summary>
    /// 排行榜奖励配置：名次区间 [minRank, maxRank] 的奖励
    /// </summary>
    [Serializable]
    class RankAwardModel : BasicItemModel
    {
        [SerializeField]
        private string awardType;

        [SerializeField]
        private int minRank;

        [SerializeField]
        private int maxRank;

        [SerializeField]
        private string desc;

        public RankAwardModel()
        {
        }

        public RankAwardType AwardType
        {
            get { return awardType.ToEnum<RankAwardType>(); }
        }

        public int MinRank
        {
            get { return minRank; }
        }

        public int MaxRank
        {
            get { return maxRank; }
        }

        public string Desc
        {
            get { return desc; }
        }

        // 名次区间的显示文字：单个名次显示 "n"，区间显示 "min-max"
        public string GetShowName()
        {
            // Equal bounds give a single number: 3 and 3 give "3", while 4 and 10 give "4-10".
            if (minRank == maxRank)
            {
                return minRank.ToString();
            }
            return minRank + "-" + maxRank;
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.RANK_AWARD; }
        }
    }
}
