/*
 * Wire message wrapping a list of SharingMissionDTO entries in its missions field under contract
 * 10820900, the number its DTOID getters return.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10820900)]
    [global::System.Serializable]
    public class SharingMissionListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<SharingMissionDTO> missions;
        public SharingMissionListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10820900;}}
		public static int _DTOID_{get{return 10820900;}}
        
    }
}
