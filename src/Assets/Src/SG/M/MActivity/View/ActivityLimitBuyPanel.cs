/*
 * Binds the limited-discount activity: title, description and a scroll list whose rows are
 * ActivityLimitBuyGoodsPanel items.
 */
using Assets.Src.SG.M.MActivity.View.LimitBuy;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 限时折扣
/// </summary>
internal class ActivityLimitBuyPanel : ActivityBasicPanel
{
    [SerializeField]
    private Text Name;

    [SerializeField]
    private Text detailDesc;

    [SerializeField]
    private ScrollViewPanel scrollPanel;

    public void BindData(ActivityLimitBuyViewData vd)
    {
        Name.BindText(vd.Title);
        detailDesc.BindText(vd.DetailDesc);

        // Each row's prefab needs an ActivityLimitBuyGoodsPanel component.
        scrollPanel.BindData(vd.GoodsList.DataList, (GameObject obj, ActivityLimitBuyGoodsViewData itemVD) =>
        {
            obj.GetComponent<ActivityLimitBuyGoodsPanel>().BindData(itemVD);
        });
    }
}
