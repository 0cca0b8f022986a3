/*
 * Holds the observable fields for one row of a capital station list: a head icon, name, power and
 * state text, three localized button labels, five button visibility flags, the quest task and an
 * index. Init sets each field to an empty, false, null or zero starting value, except the three
 * button labels, which come from localization.
 */
using System;
using Assets.Src.Core.Framework;
using Assets.Src.SG.System;
using FF.Event.Observable;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalStationItemVD : ViewData
    {
        public CapitalStationItemVD()
        {
        }

        /// <summary>
        /// The properties are null until Init runs, so nothing should read them before the
        /// framework initializes this object.
        /// </summary>
        protected override void Init()
        {
            HeadIconName = this.NewVal(string.Empty);
            Name = this.NewVal(string.Empty);
            Power = this.NewVal(string.Empty);
            State = this.NewVal(string.Empty);
            // The button labels are looked up once here and do not change when the row's data
            // changes.
            ComeBackBtnText = this.NewVal("WORLD_CAPITAL_STATION_LIST_COMEBACK_BTN_TEXT".GetLan());
            StandByBtnText = this.NewVal("WORLD_CAPITAL_STATION_LIST_STANDBY_BTN_TEXT".GetLan());
            StationBtnText = this.NewVal("WORLD_CAPITAL_STATION_BTN_TEXT".GetLan());
            // Every visibility flag starts false, so all buttons stay hidden until something sets
            // them.
            ShowComeBackBtn = this.NewVal(false);
            ShowStandByBtn = this.NewVal(false);
            ShowStationBtn = this.NewVal(false);
            ShowUpBtn = this.NewVal(false);
            ShowDownBtn = this.NewVal(false);
            // The task starts null, so code that reads QT must allow for a row that has no task
            // yet.
            QT = this.NewVal<MWorld.Domain.QuestTask>(null);
            // Row position, starting at 0.
            Index = this.NewVal(0);
        }

        public ObsVal<MWorld.Domain.QuestTask> QT { get; private set; }
        public ObsVal<string> HeadIconName { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> Power { get; private set; }
        public ObsVal<string> State { get; private set; }
        public ObsVal<string> ComeBackBtnText { get; private set; }
        public ObsVal<string> StandByBtnText { get; private set; }
        public ObsVal<string> StationBtnText { get; private set; }
        public ObsVal<bool> ShowComeBackBtn { get; private set; }
        public ObsVal<bool> ShowStandByBtn { get; private set; }
        public ObsVal<bool> ShowStationBtn { get; private set; }
        public ObsVal<bool> ShowUpBtn { get; private set; }
        public ObsVal<bool> ShowDownBtn { get; private set; }
        public ObsVal<int> Index { get; private set; }

    }
}
