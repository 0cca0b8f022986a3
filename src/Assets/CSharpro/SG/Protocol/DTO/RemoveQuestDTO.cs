/*
 * Wire message naming a quest to remove by quest id, player id and task type, under contract
 * 10071000. These are the same fields with the same first three tags as in QuestDTO.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10071000)]
    [global::System.Serializable]
    public class RemoveQuestDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public long id;
        [ProtoExField(2)]
        public long playerID;
        [ProtoExField(3)]
        public int taskType;
        public RemoveQuestDTO()
        {
        }
		int Assets.Src.SG.System.DTO.DTOID{get{return 10071000;}}
		public static int _DTOID_{get{return 10071000;}}
        
    }
}
