/*
 * Binds the prosperity section. Visibility and title follow the view data, and each prosperity
 * list entry becomes a row bound through ReportProsperityItem.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportProsperityPanel : MonoBehaviour
{
    public Text title;

    public ListPanel listPanel;

    public void BindData(ReportProsperityViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        listPanel.BindData<ReportProsperityItemViewData>(vd.ProsperityList.DataList, (obj, prosperity) =>
        {
            obj.GetComponent<ReportProsperityItem>().BindData(prosperity);
        });
    }
}
