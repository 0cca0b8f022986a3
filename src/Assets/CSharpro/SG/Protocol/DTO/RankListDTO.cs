/*
 * Wire message for a ranking page, holding a rank type, a maximum page number, a list of RankDTO
 * rows, a separate ownRank entry and a rank size, under contract 11070300.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11070300)]
    [global::System.Serializable]
    public class RankListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int rankType;
        [ProtoExField(2)]
        public int maxPageNum;
        /// <summary>
        /// Each RankDTO here keeps its row data in its field member.
        /// </summary>
        [ProtoExField(3)]
        public List<RankDTO> itemList;
        [ProtoExField(4)]
        public RankDTO ownRank;
        [ProtoExField(5)]
        public int rankSize;
        public RankListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11070300;}}
		public static int _DTOID_{get{return 11070300;}}
        
    }
}
