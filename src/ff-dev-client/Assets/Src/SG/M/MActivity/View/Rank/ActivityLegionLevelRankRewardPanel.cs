/*
 * Binds the reward section of the legion level ranking: chief and member tips, a description, and
 * the reward entries.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityLegionLevelRankRewardPanel : MonoBehaviour
{
    [SerializeField] private Text chiefAwardTip;
    [SerializeField] private Text memberAwardTip;
    [SerializeField] private Text descText;
    [SerializeField] private ListPanel awardList;

    public void BindData(ActivityLegionLevelRankViewData vd)
    {
        // The section is shown only while ShowDescPanel is set, so it appears along with the
        // description tab.
        gameObject.BindActive(vd.ShowDescPanel);

        // 1. 军团首领奖励提示
        chiefAwardTip.text = "ACTIVITY_RANK_TYPE_LEGION_CHIEF_AWARD_TIP".GetLan();

        // 2. 军团成员奖励提示
        memberAwardTip.text = "ACTIVITY_RANK_TYPE_LEGION_MEMBER_AWARD_TIP".GetLan();

        // 3. 描述提示
        descText.text = "ACTIVITY_RANK_TYPE_REWARD_TIP".GetLan();

        // 4. 奖励列表
        awardList.BindData(vd.RankAwardList.DataList, (obj, awardVD) =>
        {
            // Each list prefab must carry an ActivityLegionLevelRankAwardItemPanel component.
            obj.GetComponent<ActivityLegionLevelRankAwardItemPanel>().BindData(awardVD);
        });
    }
}
