/*
 * Wire message pairing a roulette item id with a turn count under contract 10600100.
 * RouletteTurnResultDTO nests one of these.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10600100)]
    [global::System.Serializable]
    public class RouletteDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int rouletteItemID;
        [ProtoExField(2)]
        public int turnTimes;
        public RouletteDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10600100;}}
		public static int _DTOID_{get{return 10600100;}}
        
    }
}
