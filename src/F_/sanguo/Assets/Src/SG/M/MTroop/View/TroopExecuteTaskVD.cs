/*
 * Holds the observable display state for one troop's quest task row and recomputes all of it from
 * a QuestTask in UpdateTask. Init creates the icon name, name, progress bar data, two button flags
 * and the task slot. UpdateTask then overwrites these in sequence, and later rules override
 * earlier ones. In particular, the capital-war check at the end replaces whatever icon, name and
 * bar the place-based branches set.
 */
using System;
using FF.Event.Observable;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopExecuteTaskVD : ViewData
    {
        public TroopExecuteTaskVD() { }
        protected override void Init()
        {
            IconName = NewVal("");
            Name = NewVal ("");
            pBarViewData = NewData<Assets.Src.SG.M.MCommon.ProgressBar.ProgressBarViewData>();
            IsShowComeBackBtn = NewVal(false);
            IsShowSpeedUpBtn = NewVal(false);
            QuestTask = NewVal ((QuestTask) null);
        }

        public ObsVal<string> IconName{get; private set;}
        public ObsVal<string> Name{get; private set;}
        public Assets.Src.SG.M.MCommon.ProgressBar.ProgressBarViewData pBarViewData{get; private set;}
        public ObsVal<bool> IsShowComeBackBtn{get; private set;}
        public ObsVal<bool> IsShowSpeedUpBtn{get; private set;}
        public ObsVal<QuestTask> QuestTask{get; private set;}

        public void UpdateTask(QuestTask task)
        {
            QuestTask.Value = task;
            // The come-back button appears while the task is done or executing, except for ROB
            // tasks.
            IsShowComeBackBtn.Value = (task.IsDone || task.IsExecute) && task.TaskType != Server.Enum.QuestType.ROB;
            // Speed-up is offered only while the troop is travelling, in either direction.
            IsShowSpeedUpBtn.Value = task.IsComeBack || task.IsGoto;
            IconName.Value = task.TaskState.GetName().ToLower();

            // A finished mine task keeps the execute icon instead of the icon for its done state.
            if (task.IsDone && task.TaskType == Server.Enum.QuestType.MINE) IconName.Value = Server.Enum.QuestState.EXECUTE.GetName().ToLower();
            if (task.IsExecute && task.TaskType == Server.Enum.QuestType.CITY_STATION) IconName.Value = Server.Enum.QuestType.CITY_STATION.GetName().ToLower();

            Name.Value = task.PlaceName;
            // Places other than cities, capitals and mines leave the progress bar as it was from
            // the previous update.
            if (task.Place.Type.IsIn(PlaceType.CITY, PlaceType.CAPITAL)) {
                if (task.TaskType.IsIn(Server.Enum.QuestType.CITY_STATION, Server.Enum.QuestType.CAPITAL_STATION, Server.Enum.QuestType.CAPITAL_RAID)) {
                    if (task.IsGoto || task.IsComeBack) {
                        // While travelling, the bar shows the schedule fraction and the formatted
                        // remaining time.
                        pBarViewData.Update(task.TimeTrigger.CurrSchedule, task.TimeTrigger.CurrRemain.FormatTimeSpan(false));
                    }else{
                        // While stationed, the bar is empty and shows a localized stationing label
                        // instead of a countdown.
                        pBarViewData.Update(0, "TROOP_EXECUTE_TASK_CITY_STATIONING".GetLan());
                    }
                }else{
                    pBarViewData.Update(task.TimeTrigger.CurrSchedule, task.TimeTrigger.CurrRemain.FormatTimeSpan(false));
                }
            }else if(task.Place.Type == PlaceType.MINE){
                var place = (MinePlace) task.Place;
                var total = place.TotalOutput;
                if (task.IsComeBack || task.IsGoto) {
                    pBarViewData.Update(task.TimeTrigger.CurrSchedule, task.TimeTrigger.CurrRemain.FormatTimeSpan(false));
                }else if (task.IsExecute) {
                    // The collected amount is the schedule fraction times total output, truncated
                    // to int. For example, 0.25 of 1000 shows 250/1000.
                    var output = ((int) (task.TimeTrigger.CurrSchedule * total)).Format_resource();
                    pBarViewData.Update(task.TimeTrigger.CurrSchedule, output.AppendSlash().Append(total.Format_resource()));
                }else if (task.IsDone) {
                    // A finished mine shows a full bar reading total/total.
                    pBarViewData.Update(1, total.Format_resource().AppendSlash().Append(total.Format_resource()));
                }

            }

            // This runs last, so capital-war tasks override the icon, name and bar set above for
            // any place type.
            if (task.TaskType == Server.Enum.QuestType.CAPITAL_WAR) {
                IconName.Value = Server.Enum.QuestType.CAPITAL_WAR.GetName().ToLower();
                Name.Value = "TROOP_CAPITAL_WAR_NAME_INFO".GetLan().Formatx(task.PlaceName);
                pBarViewData.Update(0, "TROOP_CAPITAL_WAR_NAME_STATE_INFO".GetLan());
            }


        }
    }
}
