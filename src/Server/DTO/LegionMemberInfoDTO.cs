/*
 * Reports a member's legion standing under id 10691700: their position, the legion as a
 * LegionInfoDTO, a CapacityItemDTO, and whether the join award has been claimed.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691700)]  // 军团成员信息
    public class LegionMemberInfoDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 职位
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int position;

        /// <summary>
        /// 军团信息 id为-1时表示没有加入军团
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public LegionInfoDTO legion;

        /// <summary>
        /// 一般值
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public CapacityItemDTO capacityItem;

        /// <summary>
        /// 拼队领取过为true
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public bool receivedJoinAward;


        /// <summary>
        /// position is a plain int here. LegionMemberDTO documents a 1 to 7 range for the same
        /// name, but nothing in this type checks it.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10691700; } }
        new public static int _DTOID_ { get { return 10691700; } }

    }
}
