/*
 * Binds the pay-plan window from a PayPlanViewData: the VIP level sprite, the privilege and button
 * texts, the progress bar, the first-recharge container and the scrolling list of plan rows. Each
 * row in the list is bound by passing its view data to the PayPlanItem on that row's object.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MPayPlan.View;
using Assets.Src.SG.M.MCommon.ScrollView;

internal class PayPlanPanel : MonoBehaviour
{
    [SerializeField]
    SpriteText vipNum;
    [SerializeField]
    Text vipPrivilegetText;
    [SerializeField]
    Text vipBtnText;
    [SerializeField]
    ProgressBarPanel pBarPanel;
    [SerializeField]
    ScrollViewPanel scrollViewPanel;
    [SerializeField]
    FirstPayPlanContainer firstChargeContainer;

    public void BindData(PayPlanViewData vd)
    {
        vipNum.BindData(vd.VipLv,true);
        vipPrivilegetText.BindText(vd.VipPrivilegetText);
        vipBtnText.BindText(vd.VipBtnText);
        pBarPanel.BindData(vd.pBarViewData);

        // UpdateRechargePlan is the per-row callback. It needs a PayPlanItem component on every
        // row object.
        scrollViewPanel.BindData<PayPlanItemViewData>(vd.RechargePlanList.DataList, UpdateRechargePlan);

        firstChargeContainer.gameObject.BindActive(vd.ShowFirstRecharge);
        firstChargeContainer.BindData(vd.FirstCharge);
        // The presenter sets this height to 640 while the first-recharge block is shown and to 980
        // when it is not. It needs a LayoutElement on the scroll view object.
        scrollViewPanel.gameObject.GetComponent<LayoutElement>()
            .BindPreferredHeight(vd.PreferredHeight);
    }

    private void UpdateRechargePlan(GameObject obj, PayPlanItemViewData vd)
    {
        obj.GetComponent<PayPlanItem>().BindData(vd);
    }
}
