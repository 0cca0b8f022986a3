/*
 * Identifies a legion by a long id and a name string under id 10690900. HomelandDTO and
 * LegionMemberInfoDTO both embed it, and the latter documents an id of -1 for no legion.
 */
namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 军团信息
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10690900)]  // team info
    public class LegionInfoDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 军团id
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public long id;

        /// <summary>
        /// 军团名称
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public string name;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10690900; } }
        new public static int _DTOID_ { get { return 10690900; } }

    }
}
