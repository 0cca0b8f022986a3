/*
 * Wire message wrapping a list of ScienceDTO entries in its sciences field under contract
 * 11030100, and both DTOID getters return that number.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11030100)]
    [global::System.Serializable]
    public class ScienceListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<ScienceDTO> sciences;
        public ScienceListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11030100;}}
		public static int _DTOID_{get{return 11030100;}}
        
    }
}
