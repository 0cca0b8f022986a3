/*
 * Holds the resource section of a report: a localized title, a description starting empty and a
 * Show flag starting false. The properties are assigned only in Init, so their contents change
 * only through their Value members.
 */
using Assets.Src.SG.M.MCommon.Report.Domain;
using Assets.Src.SG.System;
using FF.Event.Observable;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportMineResInfoViewData : BasicPanelViewData
    {
        #region properties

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

            Title.Value = "REPORT_RESOURCE_TITLE".GetLan();
            Desc = NewVal<string>(string.Empty);
            Show = NewVal<bool>(false);
        }
        #endregion
    }
}
