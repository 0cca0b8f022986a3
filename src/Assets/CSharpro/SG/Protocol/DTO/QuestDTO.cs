/*
 * Wire message describing one quest: quest and player ids, task type and state codes, a target
 * place, a troops summary, a time trigger and the flags forever and station.
 */
using FF.ProtoEx;

namespace Assets.Src.SG.Server.DTO
{
    [ProtoExContract(10070700)]
    [global::System.Serializable]
    public class QuestDTO:Assets.Src.SG.System.DTO
    {
        [ProtoExField(1)]
        public long id;
        [ProtoExField(2)]
        public long playerID;
        [ProtoExField(3)]
        public int taskType;
        [ProtoExField(4)]
        public int state;
        [ProtoExField(5)]
        public PlaceDTO target;
        [ProtoExField(6)]
        public TroopsThumbDTO troops;
        [ProtoExField(7)]
        public TimeTriggerDTO trigger;
        [ProtoExField(8)]
        public bool forever;
        [ProtoExField(9)]
        public bool station;
        public QuestDTO()
        {
        }
		/// <summary>
		/// Must stay equal to the 10070700 in the ProtoExContract attribute above, as must _DTOID_
		/// on the next line.
		/// </summary>
		int Assets.Src.SG.System.DTO.DTOID{get{return 10070700;}}
		public static int _DTOID_{get{return 10070700;}}
        
    }
}
