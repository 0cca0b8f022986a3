/*
 * Reports legion status under id 10690800: a LegionDTO and a list of long ids of legions to apply
 * to. Tags start at 2, and tag 1 is unused.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10690800)]  // 军团信息反馈
    public class LegionStatuDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(2)]
        public LegionDTO legion;

        /// <summary>
        /// 将要申请团id
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(3)]
        public List<long> applyLegionIDs;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10690800; } }
        new public static int _DTOID_ { get { return 10690800; } }

    }
}
