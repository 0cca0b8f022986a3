/*
 * Generic wrapper that sends a list of longs under id 10000802. It is the long counterpart to
 * IntListDTO at 10000801.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10000802)]  // Long列表
    public class LongListDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<long> values;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10000802; } }
        new public static int _DTOID_ { get { return 10000802; } }

    }
}
