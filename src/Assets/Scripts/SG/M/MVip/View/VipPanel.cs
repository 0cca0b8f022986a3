/*
 * Fills the VIP screen from one VipViewData. Each observable field goes to its matching widget
 * through BindText or BindData. The two scroll views get a callback that binds every row object
 * they produce. Two labels are set once from localized strings instead of being bound.
 */
using Assets.Src.SG.M.MCommon.ProgressBar;
using UnityEngine.UI;
using Assets.Src.SG.M.MVip.View;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG;
using UnityEngine.EventSystems;
using Assets.Src.Core.Common;

class VipPanel : MonoBehaviour
{
    public SpriteText vipNumIcon;
    public Text buyInfoText;

    public ProgressBarPanel expBar;

    public Text rechargeBtnText;

    public Text titleText;

    public SpriteText curVipNumIcon;

    public SpriteText nextVipNumIcon;

    public ScrollViewPanel contentContainer;

    public Text awardDescText;

    public ScrollViewPanel awardContainer;

    public Text costText;

    public Text buyBtnText;

    public GameObject buyBtn;

    public GameObject buyedBtn;

    public void BindData(VipViewData vd)
    {
        vipNumIcon.BindData(vd.Level);
        buyInfoText.BindText(vd.BuyInfo);
        this.expBar.BindData(vd.ExpBar);

        // This label is assigned a fixed localized string once per call, not bound to the view
        // data.
        rechargeBtnText.text = (string)Local.Ins["VIP_RECHARGE_BTN_TEXT"];

        titleText.BindText(vd.SelectedLevelInfo);

        curVipNumIcon.BindData(vd.CurLevel);

        nextVipNumIcon.BindData(vd.NextLevel);

        // For each entry in Contents.DataList, the callback binds the row object's
        // VipPrivilegetTextItem. The row prefab must carry that component, because GetComponent
        // otherwise returns null and the BindData call throws NullReferenceException.
        contentContainer.BindData<VipPrivilegetTextViewData>(vd.Contents.DataList, (obj, _vd) =>
        {
            obj.GetComponent<VipPrivilegetTextItem>().BindData(_vd);
        });

        awardDescText.BindText(vd.AwardDesc);

        // This works the same way as the contents list, but each award row object needs an
        // AwardGrid component.
        awardContainer.BindData<AwardGridViewData>(vd.Awards.DataList, (obj, _vd) =>
        {
            obj.GetComponent<AwardGrid>().BindData(_vd);
        });

        costText.BindText(vd.CostText);

        buyBtnText.text = "VIP_GILF_BUY_BTN_TEXT".GetLan();
        // Both buttons are driven by the same Buyed value: buyBtn through BindUnActive and
        // buyedBtn through BindActive.
        buyBtn.BindUnActive(vd.Buyed);
        buyedBtn.BindActive(vd.Buyed);
    }
}
