/*
 * Wire message wrapping a list of RoleSkillDTO entries under contract 11020100, and both DTOID
 * getters return that number.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11020100)]
    [global::System.Serializable]
    public class RoleSkillListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<RoleSkillDTO> skillList;
        public RoleSkillListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11020100;}}
		public static int _DTOID_{get{return 11020100;}}
        
    }
}
