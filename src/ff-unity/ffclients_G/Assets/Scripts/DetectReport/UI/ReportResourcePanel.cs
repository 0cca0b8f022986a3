/*
 * Binds the resource section. Visibility, title and total line follow the view data, and each
 * resource entry is bound to the IconAndNum component on its row.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MCommon.Grid;

internal class ReportResourcePanel : MonoBehaviour
{
    public Text title;

    public Text totalDesc;

    public ListPanel resList;

    public void BindData(ReportResourceViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        totalDesc.BindText(vd.TotalDesc);
        resList.BindData<IconAndNumViewData>(vd.ResList.DataList, (obj, resVD) =>
        {
            obj.GetComponent<IconAndNum>().BindData(resVD);
        });
    }
}
