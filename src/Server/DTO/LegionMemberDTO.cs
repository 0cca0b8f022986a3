/*
 * Describes one legion member under id 10690300: identity, name, position, gender, level, power,
 * weekly and daily values, an online flag, head and offline time. LegionMemberListDTO carries a
 * list of these.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10690300)]  // 军团成员
    public class LegionMemberDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 玩家唯一识别号
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public long playeID;

        /// <summary>
        /// 成员名称
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public string name;

        /// <summary>
        /// 职位，1-7（军团长，副团长，统领，军师，将领，士兵，见习士兵）
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public int position;

        /// <summary>
        /// 性别
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public int gender;

        [global::FF.ProtoEx.ProtoExField(5)]
        public int level;

        /// <summary>
        /// power is a long while level is an int, so power values beyond the 32-bit range still
        /// fit.
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(6)]
        public long power;

        [global::FF.ProtoEx.ProtoExField(7)]
        public int weekContrs;

        [global::FF.ProtoEx.ProtoExField(8)]
        public int dailyActi;

        /// <summary>
        /// 是否在线
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(9)]
        public bool online;

        [global::FF.ProtoEx.ProtoExField(10)]
        public int head;

        /// <summary>
        /// The unit of offlineTime is not fixed here. online is a separate bool, so the two fields
        /// are set independently of each other.
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(11)]
        public long offlineTime;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10690300; } }
        new public static int _DTOID_ { get { return 10690300; } }

    }
}
