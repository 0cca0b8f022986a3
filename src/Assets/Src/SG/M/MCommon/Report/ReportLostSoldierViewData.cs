/*
 * Holds one row of a troop's loss list. It has an icon named from the soldier model's item id, a
 * red two-line text of the name and lost count, and a flag that hides rows with nothing lost.
 */
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.System;
using FF.Event.Observable;
using UnityEngine;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportLostSoldierViewData : BasicPanelViewData
    {
        #region properties

        public ObsVal<string> IconName
        {
            get;
            private set;
        }
        public ObsVal<string> Desc
        {
            get;
            private set;
        }
        public ObsVal<bool> Show
        {
            get;
            private set;
        }

        #endregion

        #region init

        protected override void Init()
        {
            base.Init();

            IconName = NewVal<string>(string.Empty);
            Desc = NewVal<string>(string.Empty);
            Show = NewVal<bool>(false);
        }

        #endregion

        #region update

        public void Update( ReportTroopSoldier soldier )
        {
            IconName.Value = soldier.Model.ItemID.ToString();
            // The name goes on the first line and the count prefixed with a minus on the next, all
            // in red. For example, 12 lost gives the name followed by "-12".
            Desc.Value = soldier.Model.Name.AppendLine().Append("-").Append(soldier.LoseNum).FormatRed();
            // Rows whose loss is zero or less stay in the list but are hidden.
            Show.Value = soldier.LoseNum > 0;
        }
        #endregion
    }
}
