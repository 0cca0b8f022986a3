/*
 * Wraps the full legion-war report as a list of round records under id 10520600. The list has no
 * initializer, so it is null until the sender or deserializer fills it.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10520600)]  // 军团战 总战报
    public class GroupWarRoundRecordListDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<GroupWarRoundRecordDTO> roundRecords;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10520600; } }
        new public static int _DTOID_ { get { return 10520600; } }

    }
}
