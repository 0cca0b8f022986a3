/*
 * Binds the backpack's main page: the tab bar gets its tab data, and the scroll view gets the
 * goods list, filling each created row with its CommonGoodsItem component.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MPackages.View;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;

/// <summary>
/// 背包主页面
/// </summary>
class PackagesPanel : MonoBehaviour
{
    public void BindData(PackagesViewData data)
    {
        tabbar.BindData(data.Tabbar);
        // The callback runs per row, pairing each instantiated GameObject with its list entry.
        scrollView.BindData<CommonGoodsItemViewData>(data.goodsItemList.DataList, (GameObject item, CommonGoodsItemViewData itemData) => {
            item.GetComponent<CommonGoodsItem>().BindData(itemData);
        });
    }

    public TabbarPanel tabbar;
    public ScrollViewPanel scrollView;
}
