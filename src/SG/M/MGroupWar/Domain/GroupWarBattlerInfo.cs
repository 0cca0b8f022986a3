/*
 * Plain counts for one unit slot in a group war troop; Level and Star are filled only for the
 * general slot.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MGroupWar.Domain
{
    class GroupWarBattlerInfo
    {
        // 参战id
        // 总人数
        // 剩余人数
        // 等级
        // 星级
        public int ItemID { get; set; }
        public int TotalNum { get; set; }
        public int RemainNum { get; set; }
        public int Level { get; set; }
        public int Star { get; set; }
    }
}
