/*
 * Builds the legion level rank panel from two templates: a detail panel and a reward panel.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityLegionLevelRankPanel : ActivityBasicPanel
{
    [SerializeField] private GameObject detailPanel;
    [SerializeField] private GameObject rewardPanel;

    public void BindData(ActivityLegionLevelRankViewData vd)
    {
        // Every call clones new copies and adds them under this object, so calling BindData again
        // adds duplicates.
        var obj = detailPanel.Clone().AddTo(gameObject);
        // The same view data feeds both copies.
        obj.GetComponent<ActivityRankDetailPanel>().BindData(vd);

        obj = rewardPanel.Clone().AddTo(gameObject);
        obj.GetComponent<ActivityLegionLevelRankRewardPanel>().BindData(vd);
    }
}
