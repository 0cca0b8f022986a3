/*
 * Carries the legion welfare data under id 10780300: level and construction points, a welfare
 * award list, legion activity level with its current and maximum experience, a shared mission
 * list, and two award lists for legion and player activity rewards. Tags run 1 and 2, then 4 to
 * 10, so tag 3 is unused.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10780300)]  // 军团福利
    public class LegionWelfareDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int level;

        /// <summary>
        /// constructions is a long here, as in LegionTechOwnerDTO, and each type carries its own
        /// copy of the value.
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(2)]
        public long constructions;

        /// <summary>
        /// 军团福利
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(4)]
        public AwardListDTO walfareList;

        /// <summary>
        /// 军团活跃度等级
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(5)]
        public int actiLevel;

        /// <summary>
        /// 军团活跃值
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(6)]
        public long actiExp;

        /// <summary>
        /// 军团活跃度最大值
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(7)]
        public long maxActiExp;

        /// <summary>
        /// 任务列表
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(8)]
        public SharingMissionListDTO missionList;

        /// <summary>
        /// 军团活跃度领取信息
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(9)]
        public AwardListDTO legionActiveWalfare;

        /// <summary>
        /// 玩家活跃度领取信息
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(10)]
        public AwardListDTO activeWalfare;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10780300; } }
        new public static int _DTOID_ { get { return 10780300; } }

    }
}
