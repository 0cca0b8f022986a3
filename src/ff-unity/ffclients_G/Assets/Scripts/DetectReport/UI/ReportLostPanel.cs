/*
 * Binds the losses section. Visibility and title follow the view data, and each detail entry is
 * bound to the ReportLostDetailItem on the row object the list panel provides.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportLostPanel : MonoBehaviour
{
    public Text title;

    public ListPanel listPanel;

    public void BindData(ReportLostViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        listPanel.BindData<ReportLostDetailViewData>(vd.DetailList.DataList, (obj, detailVD) =>
        {
            obj.GetComponent<ReportLostDetailItem>().BindData(detailVD);
        });
    }
}
