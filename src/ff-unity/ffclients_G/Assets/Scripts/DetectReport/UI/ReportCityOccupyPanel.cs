/*
 * Binds the city-occupy section. Its title, name, description and visibility follow the view data,
 * and the icon is bound from the view data's icon name.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report.ViewData;

internal class ReportCityOccupyPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private SpriteText icon;

    [SerializeField]
    private Text Name;

    [SerializeField]
    private Text desc;

    public void BindData(ReportCityOccupyViewData vd)
    {
        title.BindText(vd.Title);
        icon.BindData(vd.IconName, true);
        Name.BindText(vd.Name);
        desc.BindText(vd.Desc);
        gameObject.BindActive(vd.Show);
    }
}
