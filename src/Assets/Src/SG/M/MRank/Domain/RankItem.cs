/*
 * Wraps one rank list entry from the server, fixed to the rank type it came from. The empty and
 * wait flags are copied at construction. Every other property reads straight from the stored field
 * DTO, so the item shows whatever that DTO holds. GetShowField leaves the choice of value to show
 * to the rank type.
 */
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MRank.Domain
{
    /// <summary>
    /// 排行榜中的一条（玩家或军团），取自服务器的 RankDTO
    /// </summary>
    class RankItem
    {
        /// <summary>
        /// Kept whole, so every property read comes from this DTO rather than from values copied at
        /// construction.
        /// </summary>
        private RankListRankFieldDTO mField;

        public RankItem(RankDTO dto, SGRankType rankType)
        {
            RankType = rankType;
            EmptyItem = dto.emptyItem;
            WaitItem = dto.waitItem;
            // A missing field DTO is replaced by a new default one, so the getters still work and
            // return that DTO's default values.
            mField = dto.field ?? new RankListRankFieldDTO();
        }

        public SGRankType RankType { get; private set; }

        // 空条目（无人上榜）
        public bool EmptyItem { get; private set; }

        // 等待中的条目（数据尚未统计）
        public bool WaitItem { get; private set; }

        public int Rank { get { return mField.rank; } }
        public int PlayerLevel { get { return mField.playerLevel; } }
        public string PlayerName { get { return mField.playerName; } }
        public long PlayerID { get { return mField.playerID; } }
        public string LegionName { get { return mField.legionName; } }
        public long LegionID { get { return mField.legionID; } }
        public string LegionChairman { get { return mField.legionChief; } }
        public int LegionLevel { get { return mField.legionLevel; } }
        public int LegionMemberNum { get { return mField.legionMemberNum; } }
        public long LegionPower { get { return mField.legionPower; } }
        public int LegionMaxMemberNum { get { return mField.legionMaxMemberNum; } }
        public int LegionAcceptType { get { return mField.legionAcceptType; } }
        public int LegionLimitLevel { get { return mField.legionLevelLimit; } }
        public long LegionLimitPower { get { return mField.legionPowerLimit; } }
        public string LegionNotice { get { return mField.legionNotice; } }
        public long Power { get { return mField.power; } }
        public int ItemID { get { return mField.itemID; } }
        public long ID { get { return mField.id; } }
        public long Number { get { return mField.number; } }
        /// <summary>
        /// This cast and the Quality cast turn the raw ints into enum values with no range check.
        /// </summary>
        public ColiseumMemberType MemberType { get { return (ColiseumMemberType)mField.coliseumType; } }
        public int AwardItemID { get { return mField.awardItemID; } }
        public Quality Quality { get { return (Quality)mField.quality; } }

        // 本条在其排行榜类型下显示的数值
        public string GetShowField()
        {
            return RankType.GetShowField(this);
        }
    }
}
