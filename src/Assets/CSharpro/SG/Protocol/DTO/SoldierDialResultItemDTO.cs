/*
 * Wire message pairing a list of int grid values with an AwardListDTO under contract 11170100.
 * SoldierDialResultDTO carries a list of these.
 */
using FF.ProtoEx;
using System.Collections.Generic;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11170100)]
    [global::System.Serializable]
    public class SoldierDialResultItemDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<int> gridList;
        [ProtoExField(2)]
        public AwardListDTO award;
        public SoldierDialResultItemDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11170100;}}
		public static int _DTOID_{get{return 11170100;}}
        
    }
}
