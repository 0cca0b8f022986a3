/*
 * Carries a legion's join settings under id 10690600: an accept type, a level limit, a power limit
 * and a notice string. The power limit is a long, like LegionMemberDTO.power, and the level limit
 * is an int, like LegionMemberDTO.level. Each limit therefore has the same width as the member
 * field it corresponds to.
 */
namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 军团设置信息
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10690600)]  // 军团设置信息
    public class LegionSettingDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 准入类型
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int acceptType;

        /// <summary>
        /// 等级限制
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int levelLimit;

        /// <summary>
        /// 战斗力限制
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public long powerLimit;

        /// <summary>
        /// 军团公告
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public string notice;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10690600; } }
        new public static int _DTOID_ { get { return 10690600; } }

    }
}
