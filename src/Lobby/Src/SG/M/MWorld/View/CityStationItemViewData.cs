/*
 * Holds the row state for one stationed troop in the city station list. UpdateTask fills the
 * troop's head icon, a localized name with level, and a status line from a quest task. It then
 * decides which action buttons the row shows. The button texts are fixed localized labels set once
 * at Init.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Common;
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.Event.Observable;

    internal class CityStationItemViewData : Assets.Src.Core.Framework.ViewData
    {
        public CityStationItemViewData()
        {
        }

        protected override void Init()
        {
            this.IconName = this.NewVal<string>(string.Empty);
            this.Name = this.NewVal<string>(string.Empty);
            this.TimeDesc = this.NewVal<string>(string.Empty);
            this.QT = this.NewVal<Assets.Src.SG.M.MWorld.Domain.QuestTask>(null);
            this.ShowComeBackBtn = this.NewVal<bool>(false);
            this.ShowStationBtn = this.NewVal<bool>(false);
            this.ShowStandByBtn = this.NewVal<bool>(false);
            this.StationBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_STATION_BTN_TEXT"));
            this.StandByBtnText = this.NewVal<string>(CommonExtensions.GetLan("WORLD_CAPITAL_STATION_LIST_STANDBY_BTN_TEXT"));
        }

        /// <summary>
        /// This is called for each row by the list refresh in the city station view data, on each
        /// one-second poll. The countdown text is therefore rebuilt from the task's timer every
        /// time.
        /// </summary>
        public void UpdateTask(QuestTask task)
        {
            this.QT.Value = task;
            this.IconName.Value = task.TroopThumb.Head.ToString();
            string n = task.TroopThumb.Name;
            int level = task.TroopThumb.Level;
            this.Name.Value = CommonExtensions.GetLan("WORLD_STATION_NAME").Formatx(new object[] { n, level });
            // IsGoto is checked first, so a task flagged as both going and stationed shows the
            // travel countdown.
            if (task.IsGoto)
            {
                // The remaining time on the task's trigger is rendered in day, hour, minute and
                // second units.
                this.TimeDesc.Value = CommonExtensions.GetLan("WORLD_STATIONING_TIME_DESC").Formatx(new object[] { task.TimeTrigger.CurrRemain.FormatTimeSpan(false, "d", "h", "m", "s") });
            }
            else if (task.IsStation)
            {
                this.TimeDesc.Value = CommonExtensions.GetLan("WORLD_STATIONING_DESC");
            }
            else
            {
                this.TimeDesc.Value = CommonExtensions.GetLan("WORLD_STATION_STAND_BY_DESC");
            }
            // The button rules work out as follows. A troop still on its way shows no buttons. A
            // troop that has arrived but is not stationed shows ComeBack and Station. A stationed
            // troop shows ComeBack and StandBy. Station and StandBy are never shown together.
            this.ShowComeBackBtn.Value = !task.IsGoto;
            this.ShowStationBtn.Value = !task.IsStation && this.ShowComeBackBtn.Value;
            this.ShowStandByBtn.Value = task.IsStation && this.ShowComeBackBtn.Value;
        }

        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> TimeDesc { get; private set; }

        public ObsVal<Assets.Src.SG.M.MWorld.Domain.QuestTask> QT { get; private set; }

        public ObsVal<bool> ShowComeBackBtn { get; private set; }

        public ObsVal<bool> ShowStationBtn { get; private set; }

        public ObsVal<bool> ShowStandByBtn { get; private set; }

        public ObsVal<string> StationBtnText { get; private set; }

        public ObsVal<string> StandByBtnText { get; private set; }
    }
}
