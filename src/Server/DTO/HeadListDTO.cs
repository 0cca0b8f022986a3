/*
 * Sends two int lists, headList and headPendant, under id 11040600. Both are null until set, and
 * nothing here relates their lengths or contents.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(11040600)]  // 头像列表
    public class HeadListDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public List<int> headList;

        [global::FF.ProtoEx.ProtoExField(2)]
        public List<int> headPendant;


        int Assets.Src.SG.System.DTO.DTOID { get { return 11040600; } }
        new public static int _DTOID_ { get { return 11040600; } }

    }
}
