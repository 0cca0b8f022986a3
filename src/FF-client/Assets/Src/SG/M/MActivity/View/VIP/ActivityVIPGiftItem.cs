/*
 * Binds one VIP gift row: name, cost, button caption, its award grids and the buy button's state.
 */
using Assets.Src.SG.M.MActivity.View.VIP;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityVIPGiftItem : MonoBehaviour
{
    [SerializeField] private Text Name;
    [SerializeField] private IconAndNum cost;
    [SerializeField] private Text buyBtnText;
    [SerializeField] private Button buyBtn;
    [SerializeField] private ListPanel awardList;

    public void BindData(ActivityVIPGiftItemViewData vd)
    {
        Name.BindText(vd.Name);
        cost.BindData(vd.Cost);
        buyBtnText.BindText(vd.BtnText);

        awardList.BindData(vd.AwardList.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });

        // Two separate flags are bound here. CanBuy controls whether the button can be pressed,
        // and ShowCanBuy controls whether it is shown at all.
        buyBtn.BindInteractable(vd.CanBuy);
        buyBtn.BindActive(vd.ShowCanBuy);
        // Stores this gift's view data on the button's visual element.
        buyBtn.GetVisualElement().Data = vd;
    }
}
