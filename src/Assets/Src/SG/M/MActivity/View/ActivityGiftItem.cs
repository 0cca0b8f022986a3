/*
 * Binds one gift row: name, gain description, progress text, gain button, award list and an
 * optional charge button.
 */
using Assets.Src.SG.M.MActivity.View.Gift;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Grid;

/// <summary>
/// Activity gift item.
/// </summary>
internal class ActivityGiftItem : MonoBehaviour
{
    [SerializeField]
    private Text Name;

    [SerializeField]
    private Text gainDesc;

    [SerializeField]
    private Text proBarText;

    [SerializeField]
    private Text gainBtnText;

    [SerializeField]
    private Button gainBtn;

    [SerializeField]
    private Button chargeBtn;

    [SerializeField]
    private Text chargeBtnText;

    [SerializeField]
    private ListPanel awardList;

    public void BindData(ActivityGiftItemViewData vd)
    {
        Name.BindText(vd.Name);
        gainDesc.BindText(vd.GainDesc);
        gainDesc.BindActive(vd.ShowGainDesc);

        proBarText.BindText(vd.ProBarText);
        gainBtnText.BindText(vd.GainBtnText);
        // Interactable and visible are bound separately, so the gain button can be shown but
        // disabled when CanGain is false.
        gainBtn.BindInteractable(vd.CanGain);
        gainBtn.BindActive(vd.ShowGainBtn);

        awardList.BindData(vd.AwardList.AwardList.DataList, (GameObject obj, AwardGridViewData awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });

        // Stores the row's view data on the gain button, so code reading the button's Data gets
        // this row.
        gainBtn.GetVisualElement().Data = vd;

        // chargeBtnText and chargeBtn are checked for null, so prefabs without a charge button
        // still bind.
        if (chargeBtnText.IsNotNull())
            chargeBtnText.text = "ACTIVITY_INVEST_PLAN_CHARGE_BTN_TEXT".GetLan();

        if (chargeBtn.IsNotNull())
        {
            chargeBtn.BindActive(vd.ShowChargeBtn);
        }
    }
}
