/*
 * Wire message wrapping a list of ResourcesDTO entries under contract 11010100, and its DTOID
 * getters return that same number.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11010100)]
    [global::System.Serializable]
    public class ResourcesListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<ResourcesDTO> resourcesList;
        public ResourcesListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11010100;}}
		public static int _DTOID_{get{return 11010100;}}
        
    }
}
