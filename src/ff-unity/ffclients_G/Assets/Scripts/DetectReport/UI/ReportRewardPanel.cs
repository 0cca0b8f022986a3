/*
 * Binds the reward section. Visibility and title follow the view data, and each award in the
 * nested grid list is bound to the AwardGrid on its cell.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MCommon.Grid;

internal class ReportRewardPanel : MonoBehaviour
{
    public Text title;

    public ListPanel listPanel;

    public void BindData(ReportRewardViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        listPanel.BindData<AwardGridViewData>(vd.AwardList.AwardList.DataList, (grid, award) =>
        {
            grid.GetComponent<AwardGrid>().BindData(award);
        });
    }
}
