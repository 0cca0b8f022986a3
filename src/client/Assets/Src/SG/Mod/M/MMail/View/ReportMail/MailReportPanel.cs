/*
 * Panel component for report mail, exposing BindData for MailReportViewData.
 */
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MMail.View.ReportMail;

class MailReportPanel : UnityEngine.MonoBehaviour
{
    public void BindData(MailReportViewData vd)
    {
    }
}
