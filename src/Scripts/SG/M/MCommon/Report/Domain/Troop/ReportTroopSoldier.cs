/*
 * A soldier entry in a report: its item model and how many were lost. NoLose is true for zero or
 * negative losses.
 */
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MGeneral.Domain;

namespace Assets.Src.SG.M.MCommon.Report.Domain.Troop {
    class ReportTroopSoldier {
        public ReportTroopSoldier(ItemModel model, int loseNum) {
            Model = model;
            LoseNum = loseNum;
        }

        public ItemModel Model {get; private set;}
        public int LoseNum{get; private set;}
        public bool NoLose { get { return LoseNum <= 0; } }
    }
}
