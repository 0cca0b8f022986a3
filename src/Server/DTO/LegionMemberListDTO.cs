/*
 * Wraps a legion's members as a list of LegionMemberDTO under id 10690400. The list has no
 * initializer and stays null until filled.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10690400)]  // 军团成员列表
    public class LegionMemberListDTO : Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// 成员
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<LegionMemberDTO> members;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10690400; } }
        new public static int _DTOID_ { get { return 10690400; } }

    }
}
