/*
 * Wire message with every column a ranking row may carry: player data such as name, level and
 * power, legion data such as name, chief, level, members, power, limits and notice, and item,
 * coliseum, award and quality values, all under contract 11070400.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// The global:: prefix on the next attribute is needed because inside this namespace a bare
    /// System would resolve to Assets.Src.SG.System first.
    /// </summary>
    [ProtoExContract(11070400)]
    [global::System.Serializable]
    public class RankListRankFieldDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int rank;
        [ProtoExField(2)]
        public int playerLevel;
        [ProtoExField(3)]
        public string playerName;
        [ProtoExField(4)]
        public long playerID;
        [ProtoExField(5)]
        public string legionName;
        [ProtoExField(6)]
        public long legionID;
        [ProtoExField(7)]
        public string legionChief;
        [ProtoExField(8)]
        public int legionLevel;
        [ProtoExField(9)]
        public int legionMemberNum;
        [ProtoExField(10)]
        public long legionPower;
        [ProtoExField(11)]
        public int legionMaxMemberNum;
        [ProtoExField(12)]
        public int legionAcceptType;
        [ProtoExField(13)]
        public int legionLevelLimit;
        [ProtoExField(14)]
        public long legionPowerLimit;
        [ProtoExField(15)]
        public string legionNotice;
        [ProtoExField(16)]
        public long power;
        [ProtoExField(17)]
        public int itemID;
        [ProtoExField(18)]
        public long id;
        [ProtoExField(19)]
        public long number;
        [ProtoExField(20)]
        public int coliseumType;
        /// <summary>
        /// Tag 21 is not used by this class: the tags run up to 20 on coliseumType and resume at 22
        /// here.
        /// </summary>
        [ProtoExField(22)]
        public int awardItemID;
        [ProtoExField(23)]
        public int quality;
        public RankListRankFieldDTO()
        {
        }
		/// <summary>
		/// Returns the same number as the contract attribute above and as _DTOID_, so change all
		/// three together.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 11070400;}}
		public static int _DTOID_{get{return 11070400;}}
        
    }
}
