/*
 * Describes one round of a legion war: the round number, every battle record in it, the members
 * lined up on each side for the next round, both camps, the round result, and the numbers left on
 * each side.
 */
using System.Collections.Generic;
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10520500)]  // 军团战 一轮战斗
    public class GroupWarRoundRecordDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public int round;

        [global::FF.ProtoEx.ProtoExField(2)]
        public List<GroupWarRecordDTO> warRecords;

        [global::FF.ProtoEx.ProtoExField(3)]
        public List<GroupWarMemberDTO> nextAtts;

        [global::FF.ProtoEx.ProtoExField(4)]
        public List<GroupWarMemberDTO> nextDefs;

        [global::FF.ProtoEx.ProtoExField(5)]
        public GroupWarCampDTO attCamp;

        [global::FF.ProtoEx.ProtoExField(6)]
        public GroupWarCampDTO defCamp;

        [global::FF.ProtoEx.ProtoExField(7)]
        public GroupWarBattleResultDTO warResult;

        /// <summary>
        /// remainAttNum and remainDefNum are plain counts set by the sender, and nothing here ties
        /// them to the sizes of nextAtts or nextDefs.
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(8)]
        public int remainAttNum;

        [global::FF.ProtoEx.ProtoExField(9)]
        public int remainDefNum;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10520500; } }
        new public static int _DTOID_ { get { return 10520500; } }

    }
}
