/*
 * Rob battle report that adds to the battle result the station flag from the world record DTO,
 * plus the attacking and defending places and the city occupation, which callers assign after
 * construction. CanAttack depends on DefendPlace, so that place must be set first.
 */
using System;
using Assets.Src.SG.M.MMail.Domain;
using FF.Common;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.M.MCommon.Report.Domain.Res;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using FF.Worker;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Prompt;
using Assets.Src.SG.M.MCommon.Report.Domain.Battle;
using Assets.Src.SG.M.MCommon.Report.Domain.Occupy;

namespace Assets.Src.SG.M.MCommon.Report.Domain.Battle {
	class RobBattleReport : BasicBattleReport {
        public RobBattleReport(TextWorldBattleRecordDTO dto, TextBattleResultDTO battleResultDTO) : base (battleResultDTO) {
            ResInfo = new ReportRewardInfo();
            Station = dto.station;
        }

        public TextPlace AttackPlace { get; set; }
        public TextPlace DefendPlace { get; set; }
        public ReportCityOccupy CityOccupy { get; set; }

        public bool CanAttack{get { return !DefendPlace.IsCapital(); }}

        public bool Station { get; private set;}
        public ReportRewardInfo ResInfo {get; private set;}

        /// <summary>
        /// Only the attack place's owner gets AttackPlace; every other ID, including one unrelated
        /// to the battle, gets DefendPlace.
        /// </summary>
        public TextPlace GetPlayerPlace(long playerID) {
            if(AttackPlace.PlayerID == playerID) {
                return AttackPlace;
            } else {
                return DefendPlace;
            }
        }

        /// <summary>
        /// Mirror of GetPlayerPlace: the attacker gets DefendPlace, and any other ID gets
        /// AttackPlace.
        /// </summary>
        public TextPlace GetOtherPlayerPlace(long playerID) {
            if(AttackPlace.PlayerID != playerID) {
                return AttackPlace;
            } else {
                return DefendPlace;
            }
        }

        public override ReportType Type { get{ return ReportType.ROB; }}
	}
}
