/*
 * Holds the observable display values for one damaged-soldier row in the repair list.
 * UpdateRepairData fills them from a soldier and from the ActionResult of a repair check.
 * TroopRepairViewData then adds up the numeric sycee and gold costs of all rows.
 */
namespace Assets.Src.SG.M.MTroop.View {
    using FF.Event.Observable;
    using Assets.Src.Core.Framework;
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MBarracks.Domain;
    using Assets.Src.SG.M.MForm.Domain;
    using Assets.Src.SG.System.Domain;
    using Assets.Src.SG.Server.Enum;
    using global::System;

    internal class TroopRepairItemViewData : ViewData {

        public TroopRepairItemViewData() {
        }

        /// <summary>
        /// Until UpdateRepairData runs, every text is empty except the localized button label, both
        /// costs are 0 and the soldier is null.
        /// </summary>
        protected override void Init() {
            IconName = this.NewVal<String>(String.Empty);
            RepairBtnText = this.NewVal<String>(Local.Ins["TROOP_REPAIR_BTN_TEXT"]);
            Name = this.NewVal<String>(String.Empty);
            RepairNumber = this.NewVal<String>(String.Empty);
            SyceeRepairCostText = this.NewVal<String>(String.Empty);
            GoldRepairCostText = this.NewVal<String>(String.Empty);
            SyceeRepairCost = this.NewVal<long>(0);
            GoldRepairCost = this.NewVal<long>(0);
            Soldier = this.NewVal<Soldier>(null);
        }

        public ObsVal<String> IconName { get; private set; }
        public ObsVal<String> Name { get; private set; }
        public ObsVal<String> RepairNumber { get; private set; }
        public ObsVal<String> RepairBtnText { get; private set; }
        public ObsVal<String> SyceeRepairCostText { get; private set; }
        public ObsVal<String> GoldRepairCostText { get; private set; }
        public ObsVal<long> SyceeRepairCost { get; private set; }
        public ObsVal<long> GoldRepairCost { get; private set; }
        public ObsVal<Soldier> Soldier { get; private set; }

        /// <summary>
        /// The soldier's ItemID doubles as the icon name. Each cost is the ExpectValue of the
        /// result's demand for that resource. Sycee text is the plain number, while gold text goes
        /// through resource formatting.
        /// </summary>
        public void UpdateRepairData(Soldier soldier, ActionResult result) {
            IconName.Value = soldier.ItemID.ToString();
            Soldier.Value = soldier;
            Name.Value = soldier.Name.FormatColor(Qualitys.GetColor(soldier.Quality));
            RepairNumber.Value = soldier.DamagedNum.ToString();
            SyceeRepairCost.Value = result.GetResCostDemandResult(ResourcesType.SYCEE).ExpectValue;
            GoldRepairCost.Value = result.GetResCostDemandResult(ResourcesType.GOLD).ExpectValue;
            SyceeRepairCostText.Value = SyceeRepairCost.Value.ToString();
            GoldRepairCostText.Value = GoldRepairCost.Value.Format_resource();
        }
    }
}
