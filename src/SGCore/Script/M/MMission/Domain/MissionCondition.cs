using System.Collections.Generic;

using Assets.Src.SG.M.MCommon.Report.Domain.Legion;

namespace Assets.Src.SG.M.MMission.Domain
{
    public class MissionCondition
    {
        /// <summary>
        /// 对应的内容ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 当前的完成值
        /// </summary>
        public long Current { get; set; }
        /// <summary>
        /// 期望的完成值
        /// </summary>
        public long Expect { get; set; }
        /// <summary>
        /// 当前的完成值 展示
        /// </summary>
        public string ShowCurrent { get; set; }
        /// <summary>
        /// 期望的完成值 展示
        /// </summary>
        public string ShowExpect { get; set; }
        /// <summary>
        /// 条件是否达成
        /// </summary>
        public bool Satisfy { get; set; }
        /// <summary>
        /// 统领
        /// </summary>
        public IList<ReportLegionInfo> CapOccupylegions { get; set; }
        /// <summary>
        /// 统领变化时间
        /// </summary>
        public long CapOccupyTime { get; set; }
    }
}
