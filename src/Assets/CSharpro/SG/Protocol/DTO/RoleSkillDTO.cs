/*
 * Wire message for one role skill, holding an item id, a level and a capacity item, under contract
 * 11020000. RoleSkillListDTO wraps a list of these.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11020000)]
    [global::System.Serializable]
    public class RoleSkillDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public int level;
        [ProtoExField(3)]
        public CapacityItemDTO capacityItem;
        public RoleSkillDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11020000;}}
		public static int _DTOID_{get{return 11020000;}}
        
    }
}
