/*
 * Holds the observable texts, the cancel-button flag and the formation data for the troop details
 * panel, and fills them from a QuestTask in UpdateTroopDetails. All values are created in Init, so
 * the properties are null until it runs.
 */
using UnityEngine;
using FF.Event;
using FF.Event.Observable;
using FF.Worker;
using FF.Common;
using FF.IOC;
using FF.IOC.Injection;
using DG.Tweening;
using Assets.Src.SG.M.MCapitalWar.Domain;
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MTroop.View {
    internal class TroopDetailsViewData : BasicPanelViewData {

        public TroopDetailsViewData() {
        }

        protected override void Init() {
            base.Init();
            Title.Value = CommonExtensions.GetLan("TROOP_DETAILS_TITLE");
            PowerText = NewVal(string.Empty);
            SoldierNumText = NewVal(string.Empty);
            DeadWeightText = NewVal(string.Empty);
            StateText = NewVal(string.Empty);
            RemainTimeText = NewVal(string.Empty);
            FormVD = NewData<FormViewData>();
            ShowCancelBtn = NewVal(false);
        }

        public ObsVal<string> PowerText { get; private set; }
        public ObsVal<string> SoldierNumText { get; private set; }
        public ObsVal<string> DeadWeightText { get; private set; }
        public ObsVal<string> StateText { get; private set; }
        public ObsVal<string> RemainTimeText { get; private set; }
        public ObsVal<bool> ShowCancelBtn { get; private set; }
        public FormViewData FormVD { get; private set; }

        /// <summary>
        /// The soldier text is Number/MaxNumber inside the localized format, so 80 of 100 gives
        /// 80/100.
        /// </summary>
        public void UpdateTroopDetails(QuestTask task) {
            SoldierNumText.Value = CommonExtensions.GetLan("TROOP_DETAILS_SOLDIER_NUM").Formatx(task.TroopThumb.Number + "/" + task.TroopThumb.MaxNumber);
            long deadWeight = task.TroopThumb.DeadWeight;
            long power = task.TroopThumb.Power;
            PowerText.Value = CommonExtensions.GetLan("TROOP_POWER_DESC").Formatx(CommonExtensions.Format_resource(power));
            DeadWeightText.Value = CommonExtensions.GetLan("TROOP_DETAILS_DEAD_WEIGHT").Formatx(CommonExtensions.Format_resource(deadWeight));
            string state = string.Empty;
            string remainTime = string.Empty;
            // State and remaining time follow the first matching phase in the order going,
            // returning, executing, done, and a task in none of them leaves both empty. Station
            // tasks show an executing state with no timer.
            if (task.IsGoto) {
                state = CommonExtensions.GetLan("TROOP_DETAILS_STATE_GO_TO");
                remainTime = CommonExtensions.GetLan("TROOP_DETAILS_MARCH_REMAIN_TIME").Formatx(CommonExtensions.FormatTimeSpan(task.TimeTrigger.CurrRemain));
            }
            else if (task.IsComeBack) {
                state = CommonExtensions.GetLan("TROOP_DETAILS_STATE_COME_BACK");
                remainTime = CommonExtensions.GetLan("TROOP_DETAILS_MARCH_REMAIN_TIME").Formatx(CommonExtensions.FormatTimeSpan(task.TimeTrigger.CurrRemain));

            }
            else if (task.IsExecute) {
                if (task.TaskType.IsNotIn(QuestType.CITY_STATION, QuestType.CAPITAL_STATION)) {
                    state = CommonExtensions.GetLan("TROOP_DETAILS_STATE_EXECUTE");
                    remainTime = CommonExtensions.GetLan("TROOP_DETAILS_MINE_REMAIN_TIME").Formatx(CommonExtensions.FormatTimeSpan(task.TimeTrigger.CurrRemain));
                }
                else {
                    state = CommonExtensions.GetLan("TROOP_DETAILS_STATE_EXECUTE_STATION");
                }
            }
            else if (task.IsDone) {
                state = CommonExtensions.GetLan("TROOP_DETAILS_STATE_DONE");
            }
            StateText.Value = state;
            RemainTimeText.Value = remainTime;
            // Fills the formation view from the fighters in the task's troop snapshot.
            task.TroopThumb.FormFighterList.Stream()
                .ForEach(i => FormVD.UpdateFighter(i));
            // Every slot is shown as open with no add image, so no slot appears locked or offers
            // adding.
            foreach (FormIndex index in CommonExtensions.GetValues<FormIndex>()) {
                FormPointViewData point = FormVD.GetPoint(index);
                point.Opened.Value = true;
                point.ShowAddImg.Value = false;
            }
            // Reset first so the flag from a previous task does not carry over. A capital war task
            // shows the cancel button and replaces the state with a fixed text and an empty timer,
            // overriding the phase chosen above.
            ShowCancelBtn.Value = false;
            if (task.TaskType == QuestType.CAPITAL_WAR) {
                ShowCancelBtn.Value = true;
                StateText.Value = CommonExtensions.GetLan("TROOP_CAPITAL_WAR_NAME_STATE_INFO");
                RemainTimeText.Value = string.Empty;
            }
        }
    }
}
