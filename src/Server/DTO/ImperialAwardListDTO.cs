/*
 * Wraps a list of ImperialAwardDTO entries under id 11130200. The list has no initializer and is
 * null until assigned.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11130200)]  // 御驾亲征 奖励结构体
    public class ImperialAwardListDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<ImperialAwardDTO> awardList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11130200; } }
        new public static int _DTOID_ { get { return 11130200; } }

    }
}
