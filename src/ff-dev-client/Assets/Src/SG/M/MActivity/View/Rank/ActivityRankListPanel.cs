/*
 * Binds a ranking list: headers, the player's own rank, a field label, and one RankItemPanel per
 * entry.
 */
using Assets.Src.SG.M.MRank.View;
using UnityEngine;
using UnityEngine.UI;

internal class ActivityRankListPanel : MonoBehaviour
{
    [SerializeField] private Text title;
    [SerializeField] private Text myRankDesc;
    [SerializeField] private Text rankTip;
    [SerializeField] private Text NameTip;
    [SerializeField] private Text fieldTip;
    [SerializeField] private Text desc;

    [SerializeField] private ListPanel listPanel;

    public void BindData(Assets.Src.SG.M.MActivity.View.Rank.ActivityRankViewData vd)
    {
        // title and desc are optional in the prefab and are bound only when they are assigned. The
        // other fields must be assigned.
        if (title.IsNotNull())
        {
            title.BindText(vd.Title);
        }
        myRankDesc.BindText(vd.MyRankDesc);

        rankTip.text = "RANK_VIEW_RANK_TIP".GetLan();
        NameTip.text = "RANK_VIEW_NAME_TIP".GetLan();
        fieldTip.BindText(vd.FieldTip);

        // Each list prefab must carry a RankItemPanel component.
        listPanel.BindData(vd.RankItemList.DataList, (obj, rankItemVD) =>
        {
            obj.GetComponent<RankItemPanel>().BindData(rankItemVD);
        });

        if (desc.IsNotNull())
        {
            desc.BindText(vd.Desc);
        }
    }
}
