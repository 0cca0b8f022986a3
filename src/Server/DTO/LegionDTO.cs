namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10690500)]  // 军团信息
    public class LegionDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 军团名称
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public string name;

        /// <summary>
        /// 军团长名称
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public string chiefName;

        /// <summary>
        /// 兵团人数
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public int memberNum;

        /// <summary>
        /// 最大人数
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public int maxMemberNum;

        /// <summary>
        /// 0-无条件， 1-需批准, 2-需拒绝
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(5)]
        public int acceptType;

        /// <summary>
        /// 操作等级限制默认准入
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(6)]
        public int acceptLevelLimit;

        /// <summary>
        /// 操作战斗力限制，默认准入
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(7)]
        public long acceptPowerLimit;

        /// <summary>
        /// 公告
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(8)]
        public string notice;

        /// <summary>
        /// 军团等级
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(9)]
        public int level;

        /// <summary>
        /// 军团ID
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(10)]
        public long id;

        /// <summary>
        /// 军团排行
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(11)]
        public int rank;

        /// <summary>
        /// 军团建设值
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(12)]
        public long constructions;

        /// <summary>
        /// 顶级等级
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(13)]
        public int topLevel;

        /// <summary>
        /// 招募冷却时间
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(14)]
        public long recruitCD;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10690500; } }
        new public static int _DTOID_ { get { return 10690500; } }

    }
}
