/*
 * Battle report built from a battle-result DTO. It holds two troops tagged by camp, plus six
 * reward and cost lists for the attacker, the defender and the station, which start empty and are
 * filled by callers. Queries take a player ID, pick that player's troop and read the matching
 * lists, either to show awards or to find how much of one resource changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace Assets.Src.SG.M.MCommon.Report.Domain {
	class BasicBattleReport : BasicReport {

        public BasicBattleReport(TextBattleResultDTO dto) {
            BattleReportID = dto.battleReportID;
            AttackTroop = new ReportTroop(dto.attacker, Camp.ATTACK,
                                         dto.firstCamp.ToEnum<Camp>(),dto.winCamp.ToEnum<Camp>());
            DefendTroop = new ReportTroop(dto.defender, Camp.DEFEND,
                                         dto.firstCamp.ToEnum<Camp>(), dto.winCamp.ToEnum<Camp>());
            Time = dto.createAt;

            // Each list gets its own empty holder, so reads made before callers assign real data
            // do not hit null.
            AttackCost = new ReportRewardInfo();
            AttackReward = new ReportRewardInfo();
            DefendCost = new ReportRewardInfo();
            DefendReward = new ReportRewardInfo();
            StationCost = new ReportRewardInfo();
            StationReward = new ReportRewardInfo();
        }

        public string BattleReportID { get; private set;}
        public ReportTroop AttackTroop { get; private set; }
        public ReportTroop DefendTroop { get; private set; }
        public long Time { get; private set; }

        public ReportRewardInfo AttackReward { get; set; }
        public ReportRewardInfo AttackCost { get; set; }
        public ReportRewardInfo DefendReward { get; set; }
        public ReportRewardInfo DefendCost { get; set; }
        public ReportRewardInfo StationReward { get; set; }
        public ReportRewardInfo StationCost { get; set; }

        public override ReportType Type { get{ return ReportType.ROB; }}

        /// <summary>
        /// Any ID that does not match the attacker falls through to the defender, so an ID
        /// unrelated to the battle is treated as the defender.
        /// </summary>
        public ReportTroop GetPlayerTroop(long playerID) {
            if(AttackTroop.Player.ID == playerID) {
                return AttackTroop;
            } else {
                return DefendTroop;
            }
        }

        /// <summary>
        /// Attackers see AttackReward, and defenders see DefendReward followed by StationReward.
        /// Coliseum reports return that list as is. Other reports keep every non-resource award,
        /// then append only the resource awards whose type is absent from the comma-separated list
        /// read from the REPORT_NOT_IN_REWARD_RES_TYPE_LIST text.
        /// </summary>
        public IList<Award> GetShowAwardList(long playerID) {
            IList<ResourcesType> typeList = "REPORT_NOT_IN_REWARD_RES_TYPE_LIST".GetLan().ToEnums<ResourcesType>(',');
            IList<Award> awardList = new List<Award>();
            if(GetPlayerTroop(playerID).IsAttack) {
                awardList = AttackReward.AwardList;
            } else {
                awardList = DefendReward.AwardList.Concat(StationReward.AwardList).ToList();
            }

            if(IsColiseumReport()) {
                return awardList;
            } else {
                return awardList.FilterNotIn(SGItemType.RESOURCES).Stream().
                    Concat(awardList.FilterIn(SGItemType.RESOURCES).Stream().Filter(award => {
                        return !typeList.Contains((award.Model as ResourcesModel).Type);
                    })).ToList();
            }
        }


        /**
         * 获取相关资源增减信息
         */
        public long GetAlterResNum(long playerID, ResourcesType type) {
            // Winners read their side's reward list and losers their side's cost list; the station
            // lists are not consulted. Example: an attacker who lost, with 500 of the asked type
            // in AttackCost, gets 500, while a type that is not present gives 0.
            IList<Award> awardList = new List<Award>();
            if(GetPlayerTroop(playerID).IsWin) { //Win表示player胜利
                if(GetPlayerTroop(playerID).IsAttack) {
                    awardList = AttackReward.AwardList;
                } else {
                    awardList = DefendReward.AwardList;
                }
            } else {
                if(GetPlayerTroop(playerID).IsAttack) {
                    awardList = AttackCost.AwardList;
                } else {
                    awardList = DefendCost.AwardList;
                }
            }

            Optional<Award> awardOpt = awardList.FilterIn(SGItemType.RESOURCES).Stream().Filter(award =>
                (award.Model as ResourcesModel).Type == type).GetFirst();

            if(awardOpt.HasValue) {
                return awardOpt.Value.Num;
            } else {
                return 0;
            }
        }

        public bool IsWin(long playerID) {
            return GetPlayerTroop(playerID).IsWin;
        }
	}
}
