/*
 * Carries treasure-hunt rewards under id 11060400 as two AwardDTO lists, awardList and
 * displayList. The two lists are independent, and either can be null until set.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11060400)]  // 拼夺宝物 奖励结构体
    public class HuntTreasureAwardDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<AwardDTO> awardList;

        [global::FF.ProtoEx.ProtoExField(2)]
        public List<AwardDTO> displayList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11060400; } }
        new public static int _DTOID_ { get { return 11060400; } }

    }
}
