/*
 * Wire message wrapping one RankListRankFieldDTO row with the flags emptyItem and waitItem, under
 * contract 11070200.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11070200)]
    [global::System.Serializable]
    public class RankDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public RankListRankFieldDTO field;
        [ProtoExField(2)]
        public bool emptyItem;
        [ProtoExField(3)]
        public bool waitItem;
        public RankDTO()
        {
        }
		/// <summary>
		/// Reachable only through a DTO reference, while _DTOID_ gives the same number without an
		/// instance.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 11070200;}}
		public static int _DTOID_{get{return 11070200;}}
        
    }
}
