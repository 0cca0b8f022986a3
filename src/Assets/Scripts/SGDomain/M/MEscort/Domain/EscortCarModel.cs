/*
 * Read-only configuration for an escort car: its quality, the top-quality flag, the maximum rob
 * count and the escort duration, exported to Lua through SLua.
 */
using UnityEngine;
using SLua;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MEscort.Domain
{
    /// <summary>
    /// 护送车模型
    /// </summary>
    [SerializeField]
    [CustomLuaClass]
    public class EscortCarModel : BasicItemModel
    {
        /// <summary>
        /// Parsed into the Quality enum on each read, so the stored text must name a Quality
        /// member.
        /// </summary>
        [SerializeField]
        private string quality;
        [SerializeField]
        private bool topQuality;
        [SerializeField]
        private int maxRobNum;
        [SerializeField]
        private long timeDuration;

        /// <summary>
        /// 品质
        /// </summary>
        public Quality Quality
        {
            get { return quality.ToEnum<Quality>(); }
        }

        /// <summary>
        /// 是否顶级品质
        /// </summary>
        public bool TopQuality
        {
            get { return topQuality; }
        }

        /// <summary>
        /// 最大掠夺数目
        /// </summary>
        public int MaxRobNum
        {
            get { return maxRobNum; }
        }

        /// <summary>
        /// 护送持续时长
        /// </summary>
        public long TimeDuration
        {
            get { return timeDuration; }
        }

        /// <summary>
        /// Tags this model as the escort car item type.
        /// </summary>
        public override SGItemType ItemType
        {
            get { return SGItemType.ESCORT_CAR; }
        }
    }
}
