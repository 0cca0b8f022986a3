/*
 * Wire message wrapping a list of SoldierDialResultItemDTO entries under contract 11170200, and
 * its DTOID getters return the same number.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11170200)]
    [global::System.Serializable]
    public class SoldierDialResultDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<SoldierDialResultItemDTO> itemList;
        public SoldierDialResultDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11170200;}}
		public static int _DTOID_{get{return 11170200;}}
        
    }
}
