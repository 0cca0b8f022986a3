/*
 * Binds the battle-info section. Visibility, title, description and the visibility of the legion
 * help button follow the view data. The button label is filled from a localized string.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Report;

internal class ReportBattleInfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text desc;

    [SerializeField]
    private Button legionHelpBtn;

    [SerializeField]
    private Text legionHelpBtnText;

    public void BindData(ReportBattleInfoViewData vd)
    {
        gameObject.BindActive(vd.Show);
        title.BindText(vd.Title);
        desc.BindText(vd.Desc);
        legionHelpBtn.BindActive(vd.ShowLegionHelpBtn);
        // The label is assigned once rather than bound, so changes to the view data do not refresh
        // it.
        legionHelpBtnText.text = ("REPORT_LEGION_HELP_BTN_TEXT").GetLan();
    }
}
