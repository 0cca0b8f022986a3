/*
 * One side of a battle: the player's name, ID, VIP and legion name, whether that side struck
 * first, won and attacked, and its soldiers with their losses, which are added after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MCommon.Prompt;

namespace Assets.Src.SG.M.MCommon.Report.Domain.Troop {
    class ReportTroop {
        IList<ReportTroopSoldier> troopList = new List<ReportTroopSoldier>();

        public ReportTroop(TextTroopsResultDTO dto, Camp camp, Camp firstAttCamp, Camp winCamp) {
            Player = new PlayerInfo.Domain.BasicPlayer();
            Player.Update(dto.name, dto.playerID, 0,dto.vip, 0, 0, 0, 0, 0, string.Empty, 1, 1);
            Player.UpdateLegionName(dto.legionName);

            // Both troops of a report get the same first and winning camps, so at most one side
            // has IsWin, and a winning camp that matches neither side leaves both false.
            IsFightFirst = camp.Equals(firstAttCamp);
            IsWin = camp.Equals(winCamp);
            IsAttack = camp == Camp.ATTACK;
        }

        public PlayerInfo.Domain.BasicPlayer Player {get; private set;}
        public bool IsFightFirst { get; private set; }
        public bool IsWin { get; private set; }
        public bool IsAttack { get; private set; }
        public IList<ReportTroopSoldier> TroopList { 
            get{
                return troopList.Stream().ToList();
            }
        }

        public bool HasGeneral() {
            return TroopList.Stream().MatchAny(troop => troop.Model is GeneralModel);
        }

        /// <summary>
        /// Returns the name of the first soldier whose model is a GeneralModel, or an empty string
        /// when there is none.
        /// </summary>
        public string GetGeneralName() {
            if(HasGeneral()) {
                return TroopList.Stream().Filter(troop => troop.Model is GeneralModel).GetFirst().Value.Model.Name;
            } else {
                return string.Empty;
            }
        }

        /// <summary>
        /// True only when NoLose holds for every soldier, that is, none lost more than zero.
        /// </summary>
        public bool IsNoLose {
            get {
                return troopList.Stream().MatchAll (troop => troop.NoLose);
            }
        }

        public void AddSoldier(ReportTroopSoldier soldier) {
            troopList.Add(soldier);
        }

        /// <summary>
        /// Returns the localized win text formatted green, or the loss text formatted red.
        /// </summary>
        public string GetBattleResultDesc() {
            return IsWin ? "REPORT_ROB_BATTLE_WIN".GetLan().FormatGreen() : "REPORT_ROB_BATTLE_LOSE".GetLan().FormatRed();
        }
    }


}
