/*
 * Settable property record of one member's rank, identity, position, gender, level, power,
 * activity and online state, with no logic.
 */
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MLegion.Domain
{
    class LegionMember
    {
        public int Rank { set; get; }
        public long PlayerID { set; get; }
        public int Head { set; get; }
        public string Name { set; get; }
        public LegionPosition Position { set; get; }
        public Gender Gender { set; get; }
        public int Level { set; get; }
        public long Power { set; get; }
        public long WeekContrs { set; get; }
        public int DailyActi { set; get; }
        /// <summary>
        /// Online and OfflineDay are set independently; nothing here keeps them consistent.
        /// </summary>
        public bool Online { set; get; }
        public int OfflineDay { set; get; }
    }
}
