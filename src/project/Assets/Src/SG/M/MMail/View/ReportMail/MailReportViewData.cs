/*
 * Report panel view data with only inherited members, such as the Title.
 */
using Assets.Src.SG.System;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MMail.View.ReportMail
{
    class MailReportViewData : BasicPanelViewData
    {
        public MailReportViewData() : base()
        {
        }
    }
}
