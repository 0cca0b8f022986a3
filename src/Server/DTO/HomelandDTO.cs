/*
 * Bundles homeland info under id 10070500: a nation number, the owning area as an AreaDTO, and
 * legion membership as a LegionInfoDTO, whose own id field is a long.
 */
namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 家园信息
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10070500)]  // 家园信息
    public class HomelandDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 国家
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int nation;

        /// <summary>
        /// 所属地区
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public AreaDTO area;

        /// <summary>
        /// 所属军团，-1为未加入军团
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public LegionInfoDTO legionInfo;


        /// <summary>
        /// This property is reachable only through a DTO-typed reference, while _DTOID_ returns the
        /// same value statically.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10070500; } }
        new public static int _DTOID_ { get { return 10070500; } }

    }
}
