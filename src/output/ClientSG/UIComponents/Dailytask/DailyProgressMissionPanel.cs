/*
 * Shows the daily progress panel title and a scrolling list of tiers, handing each list object's
 * DailyProgressMissionItem component one tier's data to bind.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MMission.View;
 
class DailyProgressMissionPanel : MonoBehaviour {
    public Text title;
    public ScrollViewPanel scrollViewPanel;


    public void BindData(DailyProMissionViewData vd)
    {
        title.BindText(vd.Title);
        scrollViewPanel.BindData(vd.DailyProMissionList.DataList, UpdateMissionItem);
    }

    void UpdateMissionItem(GameObject obj, DailyProMissionItemViewData vd)
    {
        obj.GetComponent<DailyProgressMissionItem>().BindData(vd);
    }

}
