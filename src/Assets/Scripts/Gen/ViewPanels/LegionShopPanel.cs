/*
 * Binds the legion shop: its tab bar, the donation text, and a scroll list where each cloned row's
 * CommonGoodsItem is bound to one entry of goodsItemList.
 */
using System;
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MLegion.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionShopPanel：军团商店
/// </summary>
class LegionShopPanel : MonoBehaviour
{
    public TabbarPanel tabbar;
    public Text donateText;
    public ScrollViewPanel scrollView;

    public void BindData(LegionShopViewData viewData) {
        tabbar.BindData(viewData.Tabbar);
        donateText.BindText(viewData.Donate);
        scrollView.BindData(viewData.goodsItemList.DataList, new Action<GameObject, CommonGoodsItemViewData>((item, data) => {
            item.GetComponent<CommonGoodsItem>().BindData(data);
        }));
    }
}
