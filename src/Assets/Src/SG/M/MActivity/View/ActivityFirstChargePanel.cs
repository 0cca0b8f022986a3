/*
 * Binds the first-charge activity panel: two texts from the view data and an award list whose
 * items are AwardGrids, each bound to one entry.
 */
using Assets.Src.SG.M.MActivity.View.FirstCharge;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 首充翻倍
/// </summary>
internal class ActivityFirstChargePanel : ActivityBasicPanel
{
    public Text doubleGoldText;

    public Text firstChargeBtnText;

    public ListPanel awardList;

    public void BindData(ActivityFirstChargeViewData vd) {
        doubleGoldText.BindText(vd.DoubleGoldText);
        firstChargeBtnText.BindText(vd.FirstChargeBtnText);
        awardList.BindData(vd.AwardList.AwardList.DataList, (GameObject obj, AwardGridViewData award) => {
            obj.GetComponent<AwardGrid>().BindData(award);
        });
    }

}
