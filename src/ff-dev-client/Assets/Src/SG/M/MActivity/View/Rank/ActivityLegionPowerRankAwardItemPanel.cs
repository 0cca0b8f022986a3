/*
 * Binds one rank bracket of legion power rewards: its rank label and one AwardGrid per award.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MRank.View;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityLegionPowerRankAwardItemPanel : MonoBehaviour
{
    [SerializeField] private Text title;
    [SerializeField] private ListPanel awardList;

    public void BindData(RankAwardViewData vd)
    {
        // 标题
        title.BindText(vd.RankStr);

        // 列表
        awardList.BindData(vd.AwardList.DataList, (obj, awardVD) =>
        {
            obj.GetComponent<AwardGrid>().BindData(awardVD);
        });
    }
}
