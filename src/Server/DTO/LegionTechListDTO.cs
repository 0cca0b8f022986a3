/*
 * Wraps legion technology entries as a list of LegionTechDTO under id 10660200. LegionTechOwnerDTO
 * embeds this wrapper rather than the bare list.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10660200)]  // 科技列表
    public class LegionTechListDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 科技项
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<LegionTechDTO> teches;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10660200; } }
        new public static int _DTOID_ { get { return 10660200; } }

    }
}
