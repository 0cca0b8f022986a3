/*
 * Holds the repair tab: one row per damaged soldier plus the summed sycee and gold costs.
 * UpdateTroopRepairList rebuilds the rows through the caller's callback, then recomputes the
 * totals and their display texts from the rows.
 */
namespace Assets.Src.SG.M.MTroop.View {
    using FF.Event.Observable;
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MBarracks.Domain;
    using global::System;
    using global::System.Collections.Generic;
    using Assets.Src.SG.M.MCommon.ScrollView;

    internal class TroopRepairViewData : ViewData {

        public TroopRepairViewData() {
        }

        protected override void Init() {
            AllRepairText = this.NewVal<String>(Local.Ins["TROOP_REPAIR_ALL"]);
            AllRepairBtnText = this.NewVal<String>(Local.Ins["TROOP_REPAIR_BTN_TEXT"]);
            SyceeCostText = this.NewVal<String>(String.Empty);
            GoldCostText = this.NewVal<String>(String.Empty);
            TotalSyceeCost = this.NewVal<long>(0);
            TotalGoldCost = this.NewVal<long>(0);
            TroopRepairList = this.NewData<ListViewData<TroopRepairItemViewData>>();
        }

        public ObsVal<String> AllRepairText { get; private set; }
        public ObsVal<String> AllRepairBtnText { get; private set; }
        public ObsVal<String> SyceeCostText { get; private set; }
        public ObsVal<String> GoldCostText { get; private set; }
        public ObsVal<long> TotalSyceeCost { get; private set; }
        public ObsVal<long> TotalGoldCost { get; private set; }
        public ListViewData<TroopRepairItemViewData> TroopRepairList { get; private set; }

        /// <summary>
        /// Totals are reset to zero before summing, so repeated refreshes do not pile up. For
        /// example, rows costing 30 and 50 sycee give 80; an empty list gives 0 for both.
        /// </summary>
        public void UpdateTroopRepairList(IList<Soldier> list, Action<TroopRepairItemViewData, Soldier> updateAction ) {
            this.TroopRepairList.RefreshDataList(list, updateAction );
            this.TotalSyceeCost.Value = 0;
            this.TotalGoldCost.Value = 0;
            this.TroopRepairList.DataList.Stream().ForEach(i=> {
                this.TotalSyceeCost.Value += i.SyceeRepairCost;
                this.TotalGoldCost.Value += i.GoldRepairCost;
            });
            // The gold total uses the same resource formatting as the row texts.
            this.SyceeCostText.Value = this.TotalSyceeCost.Value.ToString();
            this.GoldCostText.Value = this.TotalGoldCost.Value.Format_resource();
        }
    }
}
