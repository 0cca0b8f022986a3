/*
 * Wire message wrapping a list of SoldierDTO entries in its soldiers field under contract
 * 10800200, the number both DTOID getters return.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10800200)]
    [global::System.Serializable]
    public class SoldierListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<SoldierDTO> soldiers;
        public SoldierListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10800200;}}
		public static int _DTOID_{get{return 10800200;}}
        
    }
}
