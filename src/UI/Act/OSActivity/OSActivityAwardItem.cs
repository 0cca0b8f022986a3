/*
 * Binds one open-server activity award row: the description, three button captions and an item
 * list. The view data also decides which of the reward, pay plan and goto buttons appear and
 * whether reward and pay plan can be clicked. The reward and goto buttons carry the row's view
 * data for click handling.
 */
using FF;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSActivityAwardItem : MonoBehaviour
{
    [SerializeField]
    private Text desc;

    [SerializeField]
    private ListPanel awardList;

    [SerializeField]
    private Text rewardText;

    [SerializeField]
    private Button rewardBtn;

    [SerializeField]
    private Text payPlanText;

    [SerializeField]
    private Button payPlanBtn;

    [SerializeField]
    private Button gotoBtn;

    [SerializeField]
    private Text gotoBtnText;

    public void BindData(OSActivityAwardItemVD vd)
    {
        desc.BindText(vd.Desc);
        rewardText.BindText(vd.RewardBtnText);
        payPlanText.BindText(vd.PayPlanBtnText);
        gotoBtnText.BindText(vd.GoToBtnText);
        awardList.BindData<ItemGridViewData>(vd.AwardList.DataList, UpdateItem);
        // Visibility and interactable state come from separate flags, so a reward button can be
        // shown yet stay unclickable while CanReward is false.
        rewardBtn.BindActive(vd.ShowRewardBtn);
        payPlanBtn.BindActive(vd.ShowPayPlanBtn);
        gotoBtn.BindActive(vd.ShowGoToBtn);
        rewardBtn.BindInteractable(vd.CanReward);
        payPlanBtn.BindInteractable(vd.CanPayPlan);
        // The chained assignment gives both buttons the same vd object, and payPlanBtn is not
        // given the row data here.
        rewardBtn.GetVisualElement().Data = gotoBtn.GetVisualElement().Data = vd;      
    }

    /// <summary>
    /// Called once per award cell, and it hands the item data to that cell's ItemGrid.
    /// </summary>
    private void UpdateItem(GameObject obj, ItemGridViewData vd)
    {
        obj.GetComponent<ItemGrid>().BindData(vd);
    }
}
