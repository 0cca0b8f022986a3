/*
 * Binds the reward section of the legion power ranking: a localized title and tip, plus one entry
 * for each rank bracket.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MRank.View;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityLegionPowerRankRewardPanel : MonoBehaviour
{
    [SerializeField] private Text title;
    [SerializeField] private Text descText;
    [SerializeField] private ListPanel awardList;

    public void BindData(ActivityRankViewData vd)
    {
        // The section is visible only while ShowDescPanel is set.
        gameObject.BindActive(vd.ShowDescPanel);
        title.text = "ACTIVITY_RANK_TYPE_REWARD_TITLE".GetLan();
        descText.text = "ACTIVITY_RANK_TYPE_REWARD_TIP".GetLan();

        awardList.BindData(vd.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<ActivityLegionPowerRankAwardItemPanel>().BindData(awardVD);
        });
    }
}
