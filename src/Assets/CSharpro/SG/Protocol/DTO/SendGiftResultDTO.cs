/*
 * Wire message holding a list of friend ids, an award as an ActionResultDTO and a remaining
 * present count, under contract 11090500, which its DTOID getters also return.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(11090500)]
    [global::System.Serializable]
    public class SendGiftResultDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public List<long> friendList;
        [ProtoExField(2)]
        public ActionResultDTO award;
        [ProtoExField(3)]
        public int remainPresentTimes;
        public SendGiftResultDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 11090500;}}
		public static int _DTOID_{get{return 11090500;}}
        
    }
}
