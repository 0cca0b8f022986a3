/*
 * Top-level legion technology response under id 10660500: construction points as a long, the tech
 * hall level, the donation records and the tech list. A reader reaches a single technology by
 * going from this object to techList.teches and then to each LegionTechDTO entry.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10660500)]  // 军团科技返回主结构体
    public class LegionTechOwnerDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 军团建设度
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public long constructions;

        /// <summary>
        /// 军团科技馆等级
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int level;

        /// <summary>
        /// 捐献记录
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public ContributeRecordListDTO contributeRecords;

        /// <summary>
        /// 科技列表
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public LegionTechListDTO techList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10660500; } }
        new public static int _DTOID_ { get { return 10660500; } }

    }
}
