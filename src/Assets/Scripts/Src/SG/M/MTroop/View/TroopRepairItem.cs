/*
 * Binds one soldier repair row that offers two repair options, each showing its own cost, and
 * hands the row data to the event catchers of both options.
 */
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MTroop.View;

internal class TroopRepairItem : MonoBehaviour
{
    public Image icon;
    public Text nameText;
    public Text repairNumberText;

    public Text syceeRepairText;
    public Text goldRepairText;

    public Text syceeCostText;
    public Text goldCostText;

    public UIEventCatcher syceeRepairCatcher;
    public UIEventCatcher goldRepairCatcher;

    public void BindData(TroopRepairItemViewData vd)
    {
        icon.BindSpriteName(vd.IconName);
        nameText.BindText(vd.Name);
        repairNumberText.BindText(vd.RepairNumber);
        syceeRepairText.BindText(vd.RepairBtnText);
        // Both buttons show the same label text; only the cost texts differ.
        goldRepairText.BindText(vd.RepairBtnText);
        syceeCostText.BindText(vd.SyceeRepairCostText);
        goldCostText.BindText(vd.GoldRepairCostText);
        syceeRepairCatcher.Data = vd;
        // Click handlers read vd back from whichever catcher fired.
        goldRepairCatcher.Data = vd;
    }
}
