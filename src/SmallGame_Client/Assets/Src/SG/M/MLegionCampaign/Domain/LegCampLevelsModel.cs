/*
 * Read-only level configuration that Unity can serialize: private fields get values only through
 * serialization, each has one plain getter, and ItemType is fixed to LEGION_CAMPAIGN_LEVELS.
 */
using System;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using UnityEngine;

namespace Assets.Src.SG.M.MLegionCampaign.Domain
{
    /// <summary>
    /// 军团副本关卡配置
    /// </summary>
    [Serializable]
    class LegCampLevelsModel : BasicItemModel
    {
        [SerializeField]
        private string troopsModelAlias;

        /// <summary>
        /// Two separate reward description strings, returned as stored; the model does no joining
        /// or formatting.
        /// </summary>
        [SerializeField]
        private string gainDesc1;

        [SerializeField]
        private string gainDesc2;

        [SerializeField]
        private int costResNum;

        [SerializeField]
        private bool boss;

        [SerializeField]
        private int bossAwardCostNum;

        /// <summary>
        /// The only constructor is empty, so every field starts at its default until serialization
        /// fills it.
        /// </summary>
        public LegCampLevelsModel()
        {
        }

        // 守关部队（NpcTroopModel）的别名
        public string TroopsModelAlias
        {
            get { return troopsModelAlias; }
        }

        public string GainDesc1
        {
            get { return gainDesc1; }
        }

        public string GainDesc2
        {
            get { return gainDesc2; }
        }

        // 挑战一次消耗的挑战次数
        public int CostResNum
        {
            get { return costResNum; }
        }

        // 是否首领关卡（领奖需确认花费）
        public bool Boss
        {
            get { return boss; }
        }

        /// <summary>
        /// Stored apart from Boss; the getter returns it whether or not Boss is true.
        /// </summary>
        public int BossAwardCostNum
        {
            get { return bossAwardCostNum; }
        }

        /// <summary>
        /// The same for every instance, tying this model to the level item type.
        /// </summary>
        public override SGItemType ItemType
        {
            get { return SGItemType.LEGION_CAMPAIGN_LEVELS; }
        }
    }
}
