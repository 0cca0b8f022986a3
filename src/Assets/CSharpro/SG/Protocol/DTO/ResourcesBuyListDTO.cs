/*
 * Wire message listing ResourcesBuyDTO entries together with the next cost as an ActionResultDTO
 * and a resource type, under contract 11010000.
 */
using FF.ProtoEx;
using System.Collections.Generic;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11010000)]
    [global::System.Serializable]
    public class ResourcesBuyListDTO : Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<ResourcesBuyDTO> buyList;
        [ProtoExField(2)]
        public ActionResultDTO nextCost;
        /// <summary>
        /// Named resourcesType here, while each ResourcesBuyDTO entry names the same kind of value
        /// resType.
        /// </summary>
        [ProtoExField(3)]
        public int resourcesType;
        public ResourcesBuyListDTO()
        {
        }
        int Assets.Src.SG.System.DTO.DTOID { get { return 11010000; } }
        public static int _DTOID_ { get { return 11010000; } }

    }
}
