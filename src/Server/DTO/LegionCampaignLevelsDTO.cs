/*
 * Describes one legion campaign route entry as a ProtoEx contract: its position, item, progress
 * state, award flag and blood totals. Field numbers one to six set each value's slot in the
 * serialized message.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691500)]  // 军团战役路
    public class LegionCampaignLevelsDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 下标
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int index;

        [global::FF.ProtoEx.ProtoExField(2)]
        public int itemID;

        /// <summary>
        /// 0 未进入，1 可进入，2 已通过，3 可领取，4 已领取
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public int state;

        /// <summary>
        /// 是否领奖过
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public bool gainAward;

        /// <summary>
        /// 总血量
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(5)]
        public int totalBlood;

        /// <summary>
        /// 当前血量
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(6)]
        public int currentBlood;


        /// <summary>
        /// Returns the same id as the contract attribute, so code that sees this object only
        /// through the DTO type gets 10691500.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10691500; } }
        /// <summary>
        /// Gives the same id without needing an instance.
        /// </summary>
        new public static int _DTOID_ { get { return 10691500; } }

    }
}
