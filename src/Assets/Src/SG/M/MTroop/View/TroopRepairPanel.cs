/*
 * Binds repair view data to the panel. It fills five texts and a scroll list whose rows are filled
 * through UpdateItem. The sycee and gold repair button labels are both bound to the same
 * AllRepairBtnText value.
 */
using Assets.Src.SG.M.MTroop.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

using Assets.Src.SG;
using Assets.Src.SG.System.Visual;

class TroopRepairPanel : MonoBehaviour
{
    public Text allRepairText;
    public Text allSyceeRepairBtnText;
    public Text allGoldRepairBtnText;
    public Text syceeCostText;
    public Text goldCostText;

    public ScrollViewPanel scrollView;

    public UIEventCatcher allSyceeRepairCatcher;
    public UIEventCatcher allGoldRepairCatcher;
    public void BindData(TroopRepairViewData vd)
    {
        allRepairText.BindText(vd.AllRepairText);
        allSyceeRepairBtnText.BindText(vd.AllRepairBtnText);
        allGoldRepairBtnText.BindText(vd.AllRepairBtnText);
        syceeCostText.BindText(vd.SyceeCostText);
        goldCostText.BindText(vd.GoldCostText);

        this.scrollView.BindData(vd.TroopRepairList.DataList, UpdateItem);
    }


    /// <summary>
    /// Row callback for the scroll list, so the row prefab must carry a TroopRepairItem component.
    /// </summary>
    void UpdateItem(GameObject obj, TroopRepairItemViewData vd)
    {
        obj.GetComponent<TroopRepairItem>().BindData(vd);
    }
}
