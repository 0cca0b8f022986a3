/*
 * Holds the outcome of an action: its integer code, the list of demand results and an award list,
 * with ProtoEx field numbers 1 to 3 fixing each field's serialized tag.
 */
using System;
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [Serializable, ProtoExContract(10000300)]
    public class ActionResultDTO : Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public global::System.Int32 action;
        [ProtoExField(2)]
        public global::System.Collections.Generic.List<Assets.Src.SG.Server.DTO.DemandResultDTO> demandResults;
        [ProtoExField(3)]
        public Assets.Src.SG.Server.DTO.AwardListDTO awardList;
        
        
        /// <summary>
        /// Both this interface property and the static _DTOID_ return 10000300, matching the
        /// ProtoExContract number, so changing one of the three alone would make them disagree.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10000300; } }
        public static int _DTOID_ { get { return 10000300; } }
    }
}
