/*
 * Carries a mailbox under id 11100100: a list of MailDTO and a recentlyList of RoleDTO. Each list
 * stays null until assigned.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11100100)]  // 邮箱
    public class MailBoxDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<MailDTO> mailList;

        [global::FF.ProtoEx.ProtoExField(2)]
        public List<RoleDTO> recentlyList;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11100100; } }
        new public static int _DTOID_ { get { return 11100100; } }

    }
}
