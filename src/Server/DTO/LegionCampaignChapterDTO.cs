/*
 * Describes one legion-campaign chapter under id 10691200: a list of LegionCampaignLevelsDTO
 * entries, the chapter table id and the chapter number.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691200)]  // 军团战役章节
    public class LegionCampaignChapterDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 所有路
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<LegionCampaignLevelsDTO> levelsList;

        /// <summary>
        /// 章节表id
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public int itemID;

        /// <summary>
        /// 章节
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public int chapterNum;


        /// <summary>
        /// This property, _DTOID_ and the contract attribute each hold 10691200 as a separate
        /// literal.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10691200; } }
        new public static int _DTOID_ { get { return 10691200; } }

    }
}
