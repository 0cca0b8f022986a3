/*
 * Describes one imperial-campaign reward entry with x, y and itemID under id 11130100.
 * ImperialAwardListDTO carries these in a list, and ImperialAwardAlterDTO repeats the same three
 * fields under its own id.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11130100)]  // 御驾亲征 奖励结构体
    public class ImperialAwardDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int x;

        [global::FF.ProtoEx.ProtoExField(2)]
        public int y;

        /// <summary>
        /// -1时，无需显示
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public int itemID;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11130100; } }
        new public static int _DTOID_ { get { return 11130100; } }

    }
}
