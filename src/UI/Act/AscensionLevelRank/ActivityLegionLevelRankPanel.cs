/*
 * Fills one legion level rank award row. The chief entry supplies the title text and one award
 * list, and the member entry supplies a second award list. Each cell in either list is bound
 * through its AwardGrid component.
 */
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;

class ActivityLegionLevelRankAwardItemPanel : MonoBehaviour
{
    [SerializeField]
    private Text title;
    [SerializeField]
    private ListPanel chiefAwardList;
    [SerializeField]
    private ListPanel memberAwardList;

    public void BindData(ActivityLegionLevelRankAwardViewData vd)
    {
        // Only the chief entry's RankStr is used for the title, and no rank text from the member
        // entry is shown.
        title.BindText(vd.ChiefVD.RankStr);

        chiefAwardList.BindData(vd.ChiefVD.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });

        memberAwardList.BindData(vd.MemberVD.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });
    }
}
