/*
 * Wraps a form view data that shows the other side's fighter lineup in a report. Init creates the
 * child form data and a hidden flag, and Update fills the fighters and then reveals the section.
 */
using Assets.Src.SG.M.MForm;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.System;
using FF.Event.Observable;
using System.Collections.Generic;
using UnityEngine;


namespace Assets.Src.SG.M.MCommon.Report
{
    class ReportFormViewData : BasicPanelViewData
    {
        #region properties

        public FormViewData FormVD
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

            Title.Value = "REPORT_FORM_TITLE".GetLan();
            FormVD = NewData<FormViewData>();
            Show = NewVal<bool>(false);
        }

        #endregion

        #region update

        /// <summary>
        /// Fills the child form before setting Show, so the section appears already populated.
        /// Nothing in this class sets Show back to false.
        /// </summary>
        public void Update( IList<OtherFormFighter> fighterList )
        {
            FormVD.UpdateFighters(fighterList);
            Show.Value = true;
        }

        #endregion
    }
}
