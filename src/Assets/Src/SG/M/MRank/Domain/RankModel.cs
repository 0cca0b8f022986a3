/*
 * Serializable config for one rank list. It holds the rank type as a string, parsed to SGRankType
 * on each read, plus the page size and the texts for the title, the ranked-value tip, the list
 * description and the player and self info. It reports itself as a RANK item.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MRank.Domain
{
    /// <summary>
    /// 排行榜配置：类型、每页条数及界面上的各种文字
    /// </summary>
    [Serializable]
    class RankModel : BasicItemModel
    {
        [SerializeField]
        private string rankType;

        [SerializeField]
        private int pageSize;

        [SerializeField]
        private string title;

        [SerializeField]
        private string rankTypeTip;

        [SerializeField]
        private string rankDesc;

        [SerializeField]
        private string playerInfoDesc;

        [SerializeField]
        private string selfInfoDesc;

        public RankModel()
        {
        }

        public SGRankType RankType
        {
            // Rank.RankType reads through this property, so it is also the key of each Rank built
            // on this model.
            get { return rankType.ToEnum<SGRankType>(); }
        }

        public int PageSize
        {
            get { return pageSize; }
        }

        public string Title
        {
            get { return title; }
        }

        public string RankTypeTip
        {
            get { return rankTypeTip; }
        }

        public string RankDesc
        {
            get { return rankDesc; }
        }

        public string PlayerInfoDesc
        {
            get { return playerInfoDesc; }
        }

        public string SelfInfoDesc
        {
            get { return selfInfoDesc; }
        }

        public override SGItemType ItemType
        {
            get { return SGItemType.RANK; }
        }
    }
}
