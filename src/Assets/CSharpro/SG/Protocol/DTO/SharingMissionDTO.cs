/*
 * Wire message pairing a mission item id with its finish count under contract 10820800.
 * SharingMissionListDTO carries a list of these.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10820800)]
    [global::System.Serializable]
    public class SharingMissionDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public int itemID;
        [ProtoExField(2)]
        public int finishTimes;
        public SharingMissionDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10820800;}}
		public static int _DTOID_{get{return 10820800;}}
        
    }
}
