/*
 * Display state for one row in the list of troops robbing the player, filled from a QuestTask by
 * UpdateQuestTask.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MWorld.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWorld.View
{
    class BeRobbedItemViewData : ViewData
    {
        #region implement

        protected override void Init()
        {
            NameText = NewVal(string.Empty);
            IconName = NewVal(string.Empty);
            PBarVD = NewData<ProgressBarViewData>();
            QT = NewVal<QuestTask>(null);
        }

        #endregion

        #region property

        public ObsVal<string> NameText { get; private set; }

        public ObsVal<string> IconName { get; private set; }

        public ProgressBarViewData PBarVD { get; private set; }

        public ObsVal<QuestTask> QT { get; private set; }

        #endregion
        
        public void UpdateQuestTask(QuestTask qt)
        {
            // QT keeps the task itself so that a click on the row can pass it on to the details
            // view.
            QT.Value = qt;
            var name = qt.TroopThumb.Name;
            var level = qt.TroopThumb.Level;
            var pos = qt.Place.Position;
            // The description template gets four arguments in this order: troop name, troop level,
            // then the place's column and row.
            NameText.Value = "WORLD_BE_ROBBED_TROOP_DESC".GetLan().Formatx(name, level, pos.Col, pos.Row);
            IconName.Value = qt.TroopThumb.Head.ToString();
            // The progress bar gets the trigger's current schedule plus the remaining time
            // formatted as text.
            PBarVD.Update(qt.TimeTrigger.CurrSchedule, qt.TimeTrigger.CurrRemain.FormatTimeSpan());
        }
    }
}
