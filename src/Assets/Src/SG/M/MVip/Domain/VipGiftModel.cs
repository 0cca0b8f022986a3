/*
 * Serializable configuration record for one VIP gift. Unity fills the private fields through
 * SerializeField, and the class exposes them only through read-only getters. Its item type is
 * always VIP_GIFT.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;
using System;
using UnityEngine;

namespace Assets.Src.SG.M.MVip.Domain
{
    /// <summary>
    /// vip礼包数据模型
    /// </summary>
    [Serializable]
    class VipGiftModel : BasicItemModel
    {
        /// <summary>
        /// VIP level this gift belongs to; VipGift builds its title from it.
        /// </summary>
        [SerializeField]
        private int vipLevel;
        /// <summary>
        /// Experience cap stored as an int here, while Vip keeps MaxExp as a long.
        /// </summary>
        [SerializeField]
        private int maxExp;
        [SerializeField]
        private string dailyWelfareMissionAlias;
        //vip特权描述
        [SerializeField]
        private string vipPrivilegeDesc;
        //特权值描述
        [SerializeField]
        private string vipValueDesc;
        //vip礼包奖励描述id
        [SerializeField]
        private string awardDesc;

        public override SGItemType ItemType
        {
            get { return SGItemType.VIP_GIFT; }
        }

        public int VipLevel
        {
            get { return vipLevel; }
        }

        public int MaxExp
        {
            get { return maxExp; }
        }

        /// <summary>
        /// Newline-separated text that VipGift splits into one entry per line.
        /// </summary>
        public string VipValueDesc
        {
            get { return vipValueDesc; }
        }

        public string VipPrivilegeDesc
        {
            get { return vipPrivilegeDesc; }
        }

        public string AwardDesc
        {
            get { return awardDesc; }
        }

        public string DailyWelfareMissionAlias
        {
            get { return dailyWelfareMissionAlias; }
        }
    }
}
