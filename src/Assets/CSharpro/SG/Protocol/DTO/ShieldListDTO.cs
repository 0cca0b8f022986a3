/*
 * Wire message listing RoleDTO entries in its shields field alongside a maxNum count, under
 * contract 11080800, which both DTOID getters return.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11080800)]
    [global::System.Serializable]
    public class ShieldListDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<RoleDTO> shields;
        [ProtoExField(2)]
        public int maxNum;
        public ShieldListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11080800;}}
		public static int _DTOID_{get{return 11080800;}}
        
    }
}
