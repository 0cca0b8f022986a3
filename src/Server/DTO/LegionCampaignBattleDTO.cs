/*
 * Returns the outcome of a legion-campaign fight under id 10691600: a BattleReportDTO and a
 * LegionCampaignLevelsDTO. The latter is the same type that LegionCampaignChapterDTO lists and
 * LegionCampaignLevelsDetailDTO wraps.
 */
namespace Assets.Src.SG.Server.DTO
{
    /// <summary>
    /// 挑战帝国 战斗结果
    /// </summary>
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691600)]  // 军团战役战斗返回数据
    public class LegionCampaignBattleDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public BattleReportDTO battleReport;

        [global::FF.ProtoEx.ProtoExField(2)]
        public LegionCampaignLevelsDTO levels;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10691600; } }
        new public static int _DTOID_ { get { return 10691600; } }

    }
}
