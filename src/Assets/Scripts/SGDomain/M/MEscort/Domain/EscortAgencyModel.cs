/*
 * Read-only configuration for the escort agency: the refresh cost, the escort cost resource type,
 * the helper page size, and the VIP level and cost for a top-quality refresh. Its fields are
 * written only by serialization, and the SLua CustomLuaClass attribute exports the class to Lua.
 */
using UnityEngine;
using SLua;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 护送代理模型
    /// </summary>
    [SerializeField]
    [CustomLuaClass]
    class EscortAgencyModel : BasicItemModel
    {
        [SerializeField]
        private string refreshCostAlias;
        [SerializeField]
        private int refreshCostNum;

        /// <summary>
        /// Stored as text and parsed into ResourcesType on every read of EscortCostResType, so the
        /// text must name a ResourcesType member.
        /// </summary>
        [SerializeField]
        private string escortCostResType;

        [SerializeField]
        private int helperPageSize;

        [SerializeField]
        private int refreshTopQualityVipLevel;
        [SerializeField]
        private int refreshTopQualityCostNum;

        /// <summary>
        /// 刷新消耗别名
        /// </summary>
        public string RefreshCostAlias
        {
            get { return refreshCostAlias; }
        }
        
        /// <summary>
        /// 刷新消耗数
        /// </summary>
        public int RefreshCostNum
        {
            get { return refreshCostNum; }
        }
        /// <summary>
        /// 护送消耗类型
        /// </summary>
        public ResourcesType EscortCostResType
        {
            get { return escortCostResType.ToEnum<ResourcesType>(); }
        }

        /// <summary>
        /// 助力候选者分页大小
        /// </summary>
        public int HelperPageSize
        {
            get { return helperPageSize; }
        }

        /// <summary>
        /// 刷新顶级品质所需VIP等级
        /// </summary>
        public int RefreshTopQualityVipLevel
        {
            get { return refreshTopQualityVipLevel; }
        }

        /// <summary>
        /// 刷新钻石消耗数目
        /// </summary>
        public int RefreshTopQualityCostNum
        {
            get { return refreshTopQualityCostNum; }
        }

        /// <summary>
        /// Tags this model as the escort agency item type.
        /// </summary>
        public override SGItemType ItemType
        {
            get { return SGItemType.ESCORT_AGENCY; }
        }
    }
}
