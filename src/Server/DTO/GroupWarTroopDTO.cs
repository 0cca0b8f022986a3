/*
 * Snapshots one troop in a legion-war battle record: the member, a total change count, and an item
 * id with old and new counts for each of six numbered slots. One extra slot also carries level and
 * star. Every value is a plain int set by the sender, and no member here computes or checks them.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10520700)]  // 军团战 战斗记录 部队
    public class GroupWarTroopDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public GroupWarMemberDTO member;

        [global::FF.ProtoEx.ProtoExField(2)]
        public int totalAlterNum;

        /// <summary>
        /// The field numbers encode the slot: the tens digit is the slot index plus one, and the
        /// units digits 1, 2 and 3 mean item id, old count and new count. For example, slot 3 uses
        /// 41, 42 and 43.
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(11)]
        public int index0ItemID;

        [global::FF.ProtoEx.ProtoExField(12)]
        public int index0OldNum;

        [global::FF.ProtoEx.ProtoExField(13)]
        public int index0NewNum;

        [global::FF.ProtoEx.ProtoExField(21)]
        public int index1ItemID;

        [global::FF.ProtoEx.ProtoExField(22)]
        public int index1OldNum;

        [global::FF.ProtoEx.ProtoExField(23)]
        public int index1NewNum;

        [global::FF.ProtoEx.ProtoExField(31)]
        public int index2ItemID;

        [global::FF.ProtoEx.ProtoExField(32)]
        public int index2OldNum;

        [global::FF.ProtoEx.ProtoExField(33)]
        public int index2NewNum;

        [global::FF.ProtoEx.ProtoExField(41)]
        public int index3ItemID;

        [global::FF.ProtoEx.ProtoExField(42)]
        public int index3OldNum;

        [global::FF.ProtoEx.ProtoExField(43)]
        public int index3NewNum;

        [global::FF.ProtoEx.ProtoExField(51)]
        public int index4ItemID;

        [global::FF.ProtoEx.ProtoExField(52)]
        public int index4OldNum;

        [global::FF.ProtoEx.ProtoExField(53)]
        public int index4NewNum;

        [global::FF.ProtoEx.ProtoExField(61)]
        public int index5ItemID;

        [global::FF.ProtoEx.ProtoExField(62)]
        public int index5OldNum;

        [global::FF.ProtoEx.ProtoExField(63)]
        public int index5NewNum;

        /// <summary>
        /// The extra slot continues the pattern at 71 to 73 and adds 74 and 75 for level and star.
        /// </summary>
        [global::FF.ProtoEx.ProtoExField(71)]
        public int indexGenItemID;

        [global::FF.ProtoEx.ProtoExField(72)]
        public int indexGenOldNum;

        [global::FF.ProtoEx.ProtoExField(73)]
        public int indexGenNewNum;

        [global::FF.ProtoEx.ProtoExField(74)]
        public int indexGenLevel;

        [global::FF.ProtoEx.ProtoExField(75)]
        public int indexGenstar;


        int Assets.Src.SG.System.DTO.DTOID { get { return 10520700; } }
        new public static int _DTOID_ { get { return 10520700; } }

    }
}
