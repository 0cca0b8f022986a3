/*
 * Binds a discounted goods row: the base class binds the shared fields, then the buy caption is
 * set from localisation and the award grid shows the item.
 */
using Assets.Src.SG.M.MActivity.View.LimitBuy;
using Assets.Src.SG.System.Visual;
using UnityEngine;

internal class ActivityLimitBuyGoodsPanel : OSSpecialsItem
{
    [SerializeField]
    private AwardGrid awardGrid;

    public void BindData(ActivityLimitBuyGoodsViewData vd) {
        base.BindData(vd);
        buyBtnText.text = "COMMON_BUY_BTN_TEXT".GetLan();
        awardGrid.BindData(vd.AwardVD);
    }
}
