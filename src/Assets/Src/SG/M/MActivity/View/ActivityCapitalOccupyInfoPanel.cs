/*
 * Fills one row of the capital-occupy info list with a title and two reward lists, one for the
 * chief and one for members. The caption texts come from fixed localisation keys, and each
 * ListPanel calls back once per created item so that item's AwardGrid is bound to its
 * AwardGridViewData.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.View.CapitalOccupy;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.Server.Enum;

internal class ActivityCapitalOccupyInfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;

    [SerializeField]
    private Text chiefAwardTip;

    [SerializeField]
    private Text memberAwardTip;

    [SerializeField]
    private ListPanel chiefAwardPanel;

    [SerializeField]
    private ListPanel memberAwardPanel;

    public void BindData(ActivityCapitalOccupyInfoViewData vd) {
        title.BindText(vd.Title);
        chiefAwardTip.text = "ACTIVITY_RANK_TYPE_LEGION_CHIEF_AWARD_TIP".GetLan();
        memberAwardTip.text = "ACTIVITY_RANK_TYPE_LEGION_MEMBER_AWARD_TIP".GetLan();

        // The callback runs for each list item with its GameObject and entry, so the item prefab
        // needs an AwardGrid component for the bind to work.
        this.chiefAwardPanel.BindData(vd.ChiefAwardList.AwardList.DataList, (GameObject obj, AwardGridViewData awardVD) => {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });

        this.memberAwardPanel.BindData(vd.MemberAwardList.AwardList.DataList, (GameObject obj, AwardGridViewData awardVD) => {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });
    }
}
