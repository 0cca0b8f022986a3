/*
 * Carries a list of long application ids under id 10691000. Its only field uses tag 2, and no
 * field uses tag 1.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691000)]
    public class LegionMemberApplyInfoDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(2)]
        public List<long> applyIDList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10691000; } }
        new public static int _DTOID_ { get { return 10691000; } }

    }
}
