/*
 * Carries the legion-campaign overview under id 10691400 as a list of
 * LegionCampaignChapterInfoDTO, one summary per chapter entry. The list is null until set.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 帝国事件 军团战役相关信息
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691400)]  // 军团战章节信息
    public class LegionCampaignDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<LegionCampaignChapterInfoDTO> chapterList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10691400; } }
        new public static int _DTOID_ { get { return 10691400; } }

    }
}
