/*
 * Reports a received imperial-campaign reward under id 11130300 with the ints x and y and an
 * itemID. It has the same three fields as ImperialAwardDTO but is registered under a different
 * contract id.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11130300)]  // 御驾亲征 领取的奖励
    public class ImperialAwardAlterDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int x;

        [global::FF.ProtoEx.ProtoExField(2)]
        public int y;

        /// <summary>
        /// -1时，可无需显示
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public int itemID;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11130300; } }
        new public static int _DTOID_ { get { return 11130300; } }

    }
}
