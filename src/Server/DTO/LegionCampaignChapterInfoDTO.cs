/*
 * Summarises one legion-campaign chapter under id 10691300: the chapter number and table id, a
 * selectable flag, and three level counts for total, passed and claimed. LegionCampaignDTO carries
 * a list of these summaries.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691300)]  // 军团战役章节信息
    public class LegionCampaignChapterInfoDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 章节名
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public int chapterNum;

        /// <summary>
        /// 章节表id
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int itemID;

        /// <summary>
        /// tru为可选择，false为不可选择
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public bool challange;

        /// <summary>
        /// 总数
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public int totalLevelsNum;

        /// <summary>
        /// 已通过数
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(5)]
        public int passLevelsNum;

        /// <summary>
        /// 已领取数
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(6)]
        public int gainLevelsNum;


        /// <summary>
        /// The three counts are independent ints. Nothing in this type keeps passLevelsNum or
        /// gainLevelsNum at or below totalLevelsNum.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10691300; } }
        new public static int _DTOID_ { get { return 10691300; } }

    }
}
