/*
 * Fills the first-charge popup from its view data: each award entry is bound to the ItemGrid on
 * its spawned item, the three buttons are shown or hidden by their flags, and the gained label
 * gets localized text.
 */
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

internal class FirstChargePanel : MonoBehaviour
{
    public ListPanel awardContainer;

    public GameObject chargeBtn;

    public GameObject gainBtn;

    public Text gainedBtnText;

    public void BindData(Assets.Src.SG.M.MVip.View.FirstChargeViewData viewData)
    {
        awardContainer.BindData<ItemGridViewData>(viewData.Awards.DataList, (item, data) =>
        {
            item.GetComponent<ItemGrid>().BindData(data);
        });

        chargeBtn.BindActive(viewData.ShowChargeBtn);
        gainBtn.BindActive(viewData.ShowGainBtn);
        gainedBtnText.gameObject.BindActive(viewData.ShowGainedBtn);

        gainedBtnText.text = CommonExtensions.GetLan("FIRST_CHARGE_GAIN_BTN_TEXT");
    }
}
