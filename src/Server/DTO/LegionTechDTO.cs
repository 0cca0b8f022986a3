/*
 * Describes one legion technology entry under id 10660100: its table id, level, and current and
 * maximum experience as longs. LegionTechListDTO collects these, and LegionTechOwnerDTO nests that
 * list. Nothing here keeps exp below maxExp.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10660100)]  // 军团科技项信息
    public class LegionTechDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 表id
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int itemID;

        /// <summary>
        /// 等级
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int level;

        /// <summary>
        /// 经验
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public long exp;

        /// <summary>
        /// 最大经验
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public long maxExp;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10660100; } }
        new public static int _DTOID_ { get { return 10660100; } }

    }
}
