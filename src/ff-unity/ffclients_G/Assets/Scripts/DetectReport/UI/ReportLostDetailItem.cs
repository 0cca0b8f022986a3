/*
 * Binds one loss-detail row: its description, a soldier list with one ReportLostSoldierItem per
 * soldier, and a no-loss message.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportLostDetailItem : MonoBehaviour
{
    public Text lostInfoDesc;

    public Text noLostDesc;

    public ListPanel soldierList;

    public void BindData(ReportLostDetailViewData vd)
    {
        lostInfoDesc.BindText(vd.Desc);
        noLostDesc.BindText(vd.NoLostDesc);
        soldierList.BindData<ReportLostSoldierViewData>(vd.SoldierList.DataList, (obj, soldierVD) =>
        {
            obj.GetComponent<ReportLostSoldierItem>().BindData(soldierVD);
        });
        // NoLose switches between the two views. When it is true, the no-loss message shows and
        // the soldier list hides; when it is false, the reverse.
        noLostDesc.gameObject.BindActive(vd.NoLose);
        soldierList.gameObject.gameObject.BindUnActive(vd.NoLose);
    }
}
