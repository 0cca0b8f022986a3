/*
 * Wire message carrying only a producer id, registered under contract 10020500, which both of its
 * DTOID getters return as well.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10020500)]
    [global::System.Serializable]
    public class ProducerStopDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public long id;
        public ProducerStopDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10020500;}}
		public static int _DTOID_{get{return 10020500;}}
        
    }
}
