/*
 * Display state for one quest-task troop row in the capital views, filled from the task by
 * UpdateData.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackedItemVD : ViewData
    {
        #region implement

        protected override void Init()
        {
            HeadIconName = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            Power = NewVal(string.Empty);
            State = NewVal(string.Empty);
        }

        #endregion

        #region property
        
        public ObsVal<string> HeadIconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Power { get; private set; }

        public ObsVal<string> State { get; private set; }

        #endregion

        /// <summary>
        /// Name and power use the same templates as the guard rows in CapitalAttackListPresenter.
        /// State puts the task's remaining time into the stationing-time template, so UpdateData
        /// has to be called again to keep that time current.
        /// </summary>
        public void UpdateData(QuestTask qt)
        {
            HeadIconName.Value = qt.TroopThumb.Head.ToString();
            Name.Value = "WORLD_CAPITAL_ITEM_NAME".GetLan().Formatx(qt.TroopThumb.Name, qt.TroopThumb.Level);
            Power.Value = "WORLD_CAPITAL_ITEM_POWER".GetLan().Formatx(qt.TroopThumb.Power.Format_resource());
            State.Value = "WORLD_STATIONING_TIME_DESC".GetLan().Formatx(qt.TimeTrigger.CurrRemain.FormatTimeSpan());
        }
    }
}
