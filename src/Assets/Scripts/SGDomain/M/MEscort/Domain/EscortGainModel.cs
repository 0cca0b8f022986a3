/*
 * Read-only configuration for an escort gain: the purchase cost type and amount, the purchase time
 * resource type, whether it can be bought, whether it is resident, and a detail description. The
 * class is exported to Lua through SLua.
 */
using UnityEngine;
using SLua;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 获得物模型
    /// </summary>
    [SerializeField]
    [CustomLuaClass]
    public class EscortGainModel : BasicItemModel
    {
        /// <summary>
        /// Both resource type strings are parsed into ResourcesType on each read, so each one must
        /// name a ResourcesType member.
        /// </summary>
        [SerializeField]
        private string buyCostResType;
        [SerializeField]
        private string buyTimeResType;
        [SerializeField]
        private int buyCostNum;
        [SerializeField]
        private bool canBuy;
        [SerializeField]
        private bool resident;

        [SerializeField]
        private string detailDesc;

        /// <summary>
        /// 购买消耗类型
        /// </summary>
        public ResourcesType BuyCostResType
        {
            get { return buyCostResType.ToEnum<ResourcesType>(); }
        }

        /// <summary>
        /// 购买消耗数
        /// </summary>
        public int BuyCostNum
        {
            get { return buyCostNum; }
        }

        /// <summary>
        /// 购买时间消耗类型
        /// </summary>
        public ResourcesType BuyTimeResType
        {
            get { return buyTimeResType.ToEnum<ResourcesType>(); }
        }

        /// <summary>
        /// 是否可购买
        /// </summary>
        public bool CanBuy
        {
            get { return canBuy; }
        }

        /// <summary>
        /// 是否为常驻项
        /// </summary>
        public bool Resident
        {
            get { return resident; }
        }

        /// <summary>
        /// 详细描述
        /// </summary>
        public string DetailDesc
        {
            get { return detailDesc; }
        }

        /// <summary>
        /// Tags this model as the escort gain item type.
        /// </summary>
        public override SGItemType ItemType
        {
            get { return SGItemType.ESCORT_GAIN; }
        }
    }
}
