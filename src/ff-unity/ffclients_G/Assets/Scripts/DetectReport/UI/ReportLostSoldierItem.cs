/*
 * Binds one soldier entry in a loss row: its visibility, icon name and description text follow the
 * view data.
 */
using UnityEngine;
using Assets.Src.SG.M.MCommon.Report;
using UnityEngine.UI;

internal class ReportLostSoldierItem : MonoBehaviour
{
    [SerializeField]
    private Icon icon;

    [SerializeField]
    private Text desc;

    public void BindData(ReportLostSoldierViewData vd)
    {
        gameObject.BindActive(vd.Show);
        icon.BindName(vd.IconName);
        desc.BindText(vd.Desc);
    }
}
