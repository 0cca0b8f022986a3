/*
 * Groups the per-troop loss sections of a report into one scroll list of ReportLostDetailViewData
 * entries. It also holds a localized title and a visibility flag that Update turns on.
 */
using Assets.Src.SG.M.MCommon.Report.Domain.Troop;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;
using System.Collections.Generic;
using UnityEngine;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportLostViewData : BasicPanelViewData
    {
        #region properties

        public ListViewData<ReportLostDetailViewData> DetailList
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

            Title.Value = "REPORT_LOST_TITLE".GetLan();
            DetailList = NewData<ListViewData<ReportLostDetailViewData>>();
            Show = NewVal<bool>(false);
        }

        #endregion

        #region update

        /// <summary>
        /// Each troop is handed to its own detail entry, which builds that troop's soldier rows and
        /// header. Show is then set true even when the troop list is empty.
        /// </summary>
        public void Update( IList<ReportTroop> troopList )
        {
            DetailList.RefreshDataList(troopList, (ReportLostDetailViewData vd, ReportTroop troop) =>
            {
                vd.Update(troop);
            });

            Show.Value = true;
        }

        #endregion
    }
}
