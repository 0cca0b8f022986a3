/*
 * Binds the box award popup: the title, the reward description, the button caption and a list of
 * award grids. It also sets whether the reward button is shown and whether it can be clicked. The
 * button then holds the popup's view data for its click handling.
 */
using FF;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSActivityBoxAwardPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text rewardText;

    [SerializeField]
    private ListPanel awardList;

    [SerializeField]
    private Text rewardBtnText;

    [SerializeField]
    private Button rewardBtn;

    public void BindData(OSActivityBoxAwardViewData vd)
    {
        title.BindText(vd.Title);
        rewardText.BindText(vd.RewardDesc);
        rewardBtnText.BindText(vd.RewardBtnText);
        awardList.BindData<AwardGridViewData>(vd.AwardList.DataList, UpdateAward);
        rewardBtn.BindActive(vd.ShowRewardBtn);
        rewardBtn.BindInteractable(vd.CanClickRewardBtn);
        
        // Attaches the same vd whose flags the button has just shown, so a click handler reads the
        // state the player sees.
        rewardBtn.GetVisualElement().Data = vd;
    }

    /// <summary>
    /// Each award cell is bound through its AwardGrid component.
    /// </summary>
    private void UpdateAward(GameObject obj, AwardGridViewData vd)
    {
        obj.GetComponent<AwardGrid>().BindData(vd);
    }
}
