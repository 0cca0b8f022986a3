/*
 * Presenter for the report panel, adding only a constructor to the base Presenter.
 */
using Assets.Src.SG.M.MMail.Domain;
using Assets.Src.SG.M.MPlayer;
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using UnityEngine;

namespace Assets.Src.SG.M.MMail.View.ReportMail
{
    class MailReportPresenter : Presenter
    {
        public MailReportPresenter() : base() { }
    }
}
