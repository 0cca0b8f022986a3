/*
 * Shows a titled scroll list of shop goods rows. The scroll view calls UpdateItem with each row
 * object and its data, and that binds the row's CommonShopGoodsItem, so every row object needs
 * that component.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MCommon.GoodsUsed.View;

internal class MoreGoodsUsedPanel : MonoBehaviour
{
    public Text title;
    public ScrollViewPanel scrollView;
    public void BindData(MoreGoodsUsedViewData vd)
    {
        title.BindText(vd.TitleText);
        scrollView.BindData<CommonShopGoodsItemViewData>(vd.GoodsItemList.DataList, UpdateItem);
    }

    private void UpdateItem(GameObject obj, CommonShopGoodsItemViewData vd)
    {
        obj.GetComponent<CommonShopGoodsItem>().BindData(vd);
    }
}
