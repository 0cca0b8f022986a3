/*
 * Holds one legion-war battle record under id 10520400: attacker and defender troop snapshots and
 * a report string. The report is sent as plain text.
 */
namespace Assets.Src.SG.Server.DTO
{
    [global::System.Serializable]
    [global::FF.ProtoEx.ProtoExContract(10520400)]  // 军团战 战斗记录
    public class GroupWarRecordDTO : Assets.Src.SG.System.DTO
    {
        [global::FF.ProtoEx.ProtoExField(1)]
        public GroupWarTroopDTO attTroop;

        [global::FF.ProtoEx.ProtoExField(2)]
        public GroupWarTroopDTO defTroop;

        [global::FF.ProtoEx.ProtoExField(3)]
        public string battleReport;


        /// <summary>
        /// This property is only reachable through a DTO-typed reference, and _DTOID_ below gives
        /// the same number without an instance.
        /// </summary>
        int Assets.Src.SG.System.DTO.DTOID { get { return 10520400; } }
        new public static int _DTOID_ { get { return 10520400; } }

    }
}
