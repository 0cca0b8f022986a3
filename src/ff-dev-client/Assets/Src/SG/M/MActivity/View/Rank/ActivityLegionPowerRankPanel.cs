/*
 * Builds the legion power rank panel by cloning the detail and reward templates under this object
 * and binding both to the same view data.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MRank.View;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityLegionPowerRankPanel : ActivityBasicPanel
{
    [SerializeField] private GameObject detailPanel;
    [SerializeField] private GameObject rewardPanel;

    public void BindData(ActivityRankViewData vd)
    {
        // Fresh clones are created on each call, so repeated binding stacks copies.
        var instanceObj = detailPanel.Clone().AddTo(gameObject);
        instanceObj.GetComponent<ActivityRankDetailPanel>().BindData(vd);

        instanceObj = rewardPanel.Clone().AddTo(gameObject);
        instanceObj.GetComponent<ActivityLegionPowerRankRewardPanel>().BindData(vd);
    }
}
