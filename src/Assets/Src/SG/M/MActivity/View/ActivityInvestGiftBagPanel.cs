/*
 * Extends the gift bag panel for the invest plan: base BindData binds the title and gift list,
 * then this adds button texts, VIP and cost descriptions, buy interactability and a cost icon with
 * number.
 */
using Assets.Src.SG.M.MActivity.View.Gift;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 进阶投资计划
/// </summary>
internal class ActivityInvestGiftBagPanel : ActivityGiftBagPanel
{
    public Text chargeBtnText;
    public Text buyBtnText;
    public Text vipDesc;
    public SGText costDesc;
    public Button buyBtn;

    [SerializeField]
    private IconAndNum iconAndNum;

    public void BindData(ActivityInvestViewData vd)
    {
        base.BindData(vd);

        chargeBtnText.BindText(vd.ChargeBtnText);
        buyBtnText.BindText(vd.BuyBtnText);
        vipDesc.BindText(vd.VipDesc);
        costDesc.BindText(vd.CostNum);

        buyBtn.BindInteractable(vd.CanBuy);

        iconAndNum.BindData(vd.IconAndNum);
    }
}
