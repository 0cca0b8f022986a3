/*
 * Binds the paid-back panel from a PaidBackViewData: the title, the description, the reward and
 * already-rewarded buttons and a grid of awards. ShowRewardBtn drives both buttons, through
 * BindActive on the reward button and BindUnActive on the already-rewarded button.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MPayPlan.View;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.EventSystems;
using Assets.Src.SG.M.MResources.Domain;
using Assets.Src.SG.Server.Enum;

internal class PaidBackPanel:MonoBehaviour
{
    [SerializeField]
    Text title;
    [SerializeField]
    Button rewardBtn;
    [SerializeField]
    Text rewardBtnText;
    [SerializeField]
    Button hasRewardBtn;
    [SerializeField]
    Text hasRewardBtnText;
    [SerializeField]
    Text paidBackDesc;
    [SerializeField]
    ListPanel awardList;
    public void BindData(PaidBackViewData vd)
    {
        title.BindText(vd.Title);
        rewardBtnText.BindText(vd.RewardBtnText);
        hasRewardBtnText.BindText(vd.HasRewardBtnText);
        rewardBtn.BindActive(vd.ShowRewardBtn);
        hasRewardBtn.BindUnActive(vd.ShowRewardBtn);
        paidBackDesc.BindText(vd.PaidBackDesc);
        // Each award cell gets its AwardGridViewData through the AwardGrid component on the cell's
        // object.
        awardList.BindData<AwardGridViewData>(vd.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });
    }
}
