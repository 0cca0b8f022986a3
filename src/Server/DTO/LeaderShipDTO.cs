/*
 * Sends leadership info under id 11040700: an int level and a single CapacityItemDTO, which stays
 * null unless the sender assigns it.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11040700)]  // 统帅信息
    public class LeaderShipDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int level;

        [global::FF.ProtoEx.ProtoExField(2)]
        public CapacityItemDTO capacity;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11040700; } }
        new public static int _DTOID_ { get { return 11040700; } }

    }
}
