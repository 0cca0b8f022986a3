/*
 * Generic wrapper that sends a list of ints under id 10000801. LongListDTO is its long counterpart
 * at 10000802.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10000801)]  // Int列表结构体
    public class IntListDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<int> values;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10000801; } }
        new public static int _DTOID_ { get { return 10000801; } }

    }
}
