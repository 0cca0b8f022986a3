/*
 * Wire message for a producer upgrade, holding a producer id, an item id, a capacity item and a
 * list of supplier ids, under contract 10020800.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10020800)]
    [global::System.Serializable]
    public class ProducerUpgradeDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public long id;
        [ProtoExField(2)]
        public int itemID;
        [ProtoExField(10)]
        public CapacityItemDTO capacityItem;
        [ProtoExField(11)]
        public List<long> suppliers;
        public ProducerUpgradeDTO()
        {
        }
		/// <summary>
		/// This explicit interface member is reachable only through a DTO reference, while the
		/// static _DTOID_ below gives the same number without an instance.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 10020800;}}
		public static int _DTOID_{get{return 10020800;}}
        
    }
}
