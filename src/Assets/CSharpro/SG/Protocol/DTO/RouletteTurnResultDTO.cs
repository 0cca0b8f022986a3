/*
 * Wire message bundling a RouletteDTO with an AwardListDTO under contract 10600200, the number
 * both of its DTOID getters return.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10600200)]
    [global::System.Serializable]
    public class RouletteTurnResultDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public RouletteDTO roulette;
        [ProtoExField(2)]
        public AwardListDTO awardList;
        public RouletteTurnResultDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10600200;}}
		public static int _DTOID_{get{return 10600200;}}
        
    }
}
