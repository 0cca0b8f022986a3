/*
 * Describes a limited-time ranking under id 11070100: the remaining activity time as a long, the
 * table id and a RankListDTO. remainTime is a value sent as-is, and the type holds no clock, so it
 * does not count down by itself.
 */
namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 限时排行信息
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11070100)]  // 限时排行榜
    public class LimitTimeRankDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 活动剩余时间
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public long remainTime;

        /// <summary>
        /// 协议表ID
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int itemID;

        /// <summary>
        /// 排行榜信息
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public RankListDTO rankList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11070100; } }
        new public static int _DTOID_ { get { return 11070100; } }

    }
}
