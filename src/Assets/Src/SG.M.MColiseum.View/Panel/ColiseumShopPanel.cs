/*
 * Fills the Coliseum shop screen: it clones a tab bar onto the top of the panel, shows the
 * player's points and binds one CommonGoodsItem row for each goods entry.
 */
using Assets.Src.SG.M.MColiseum.View.Shop;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;

class ColiseumShopPanel:MonoBehaviour
{
    public Text pointText;
    public GameObject tabbar;
    public ScrollViewPanel scrollView;

    public void BindData(ColiseumShopViewData vd)
    {
        //模板
        tabbar.Clone().AddTo(gameObject).ToTop().GetComponent<TabbarPanel>().SetClonePos().BindData(vd.Tabbar);

        pointText.BindText(vd.PointText);
        scrollView.BindData<CommonGoodsItemViewData>(vd.GoodsList.DataList,
            (GameObject obj, CommonGoodsItemViewData goodsVD) => {
                obj.GetComponent<CommonGoodsItem>().BindData(goodsVD);
            });
    }
}
