/*
 * Wire message wrapping a list of QuestDTO entries with two flags, adjust and capital, under
 * contract 10070800.
 */
using System.Collections.Generic;
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10070800)]
    [global::System.Serializable]
    public class QuestListDTO:Assets.Src.SG.System.DTO
    {
        /// <summary>
        /// Each entry is a QuestDTO nested inside this message and carries its own contract number,
        /// 10070700.
        /// </summary>
        [ProtoExField(1)]
        public List<QuestDTO> quests;
        [ProtoExField(2)]
        public bool adjust;
        [ProtoExField(3)]
        public bool capital;
        public QuestListDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10070800;}}
		public static int _DTOID_{get{return 10070800;}}
        
    }
}
