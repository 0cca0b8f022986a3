/*
 * Binds the mine-detect section's visibility, title, description, level text and icon, and stores
 * the position observable as the icon's visual-element data.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportMineDetectInfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text desc;

    [SerializeField]
    private Text level;

    [SerializeField]
    private SpriteText icon;

    public void BindData(ReportMineDetectInfoViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        desc.BindText(vd.Desc);
        level.BindText(vd.LevelStr);
        icon.BindData(vd.IconName, true);
        icon.GetVisualElement().Data = vd.Position;
    }
}
