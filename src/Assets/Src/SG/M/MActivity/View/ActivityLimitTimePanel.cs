/*
 * Binds the limited-time offer activity: title, description and a scroll list of
 * ActivityLimitTimeItemPanel rows built from vd.DataList.
 */
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MActivity.View.LimitTime;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 限时优惠
/// </summary>
internal class ActivityLimitTimePanel : ActivityBasicPanel
{
    [SerializeField]
    private Text Name;

    [SerializeField]
    private Text detailDesc;

    [SerializeField]
    private ScrollViewPanel scrollPanel;

    public void BindData(ActivityLimitTimeViewData vd)
    {
        Name.BindText(vd.Title);
        detailDesc.BindText(vd.DetailDesc);

        // Each row's prefab needs an ActivityLimitTimeItemPanel component for this bind.
        scrollPanel.BindData(vd.DataList.DataList, (GameObject obj, ActivityLimitTimeItemViewData itemVD) =>
        {
            obj.GetComponent<ActivityLimitTimeItemPanel>().BindData(itemVD);
        });
    }

}
