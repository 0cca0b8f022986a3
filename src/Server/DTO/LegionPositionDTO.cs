/*
 * Sends a single position int under id 10691800, the same field that LegionMemberDTO documents as
 * ranging from 1 to 7.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691800)]  // 军团职位
    public class LegionPositionDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int position;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10691800; } }
        new public static int _DTOID_ { get { return 10691800; } }

    }
}
