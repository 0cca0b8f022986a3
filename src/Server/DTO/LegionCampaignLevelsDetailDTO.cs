/*
 * Pairs a LegionCampaignLevelsDTO with the defending troops as a TroopsThumbDTO under id 10691900.
 * Either reference stays null if the sender leaves it unset.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10691900)]  // 军团战役路id获取军队信息
    public class LegionCampaignLevelsDetailDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public LegionCampaignLevelsDTO levels;

        [global::FF.ProtoEx.ProtoExField(2)]
        public TroopsThumbDTO defend;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10691900; } }
        new public static int _DTOID_ { get { return 10691900; } }

    }
}
