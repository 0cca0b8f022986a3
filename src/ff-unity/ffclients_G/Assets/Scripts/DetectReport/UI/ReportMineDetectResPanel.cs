/*
 * Binds the mine resource section: its visibility, title and description text follow the matching
 * view data.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportMineDetectResPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text desc;

    public void BindData(ReportMineResInfoViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        desc.BindText(vd.Desc);
    }
}
