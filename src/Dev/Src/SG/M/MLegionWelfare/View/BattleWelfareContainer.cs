/*
 * Binds the battle welfare section: two localized labels, then the goods list into a scroll view,
 * where each row's CommonGoodsItem gets one entry.
 */
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.UI;
internal class BattleWelfareContainer : UnityEngine.MonoBehaviour
{

    public Text infoText;

    public Text detailBtnText;

    public ScrollViewPanel awardContainer;

    public void BindData(Assets.Src.SG.M.MLegionWelfare.View.BattleWelfareViewData viewData)
    {
        infoText.text = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_BATTLE_WELFARE_INFO");
        detailBtnText.text = CommonExtensions.GetLan("LEGION_LEGIONWELFAREVIEW_ALLOCATION_DETAIL_BTN");
        // goodsItemList is filled by LegionWelfarePresenter.UpdateBattleWelfare. Each entry there
        // already carries its name, colour, item ID and operation label.
        awardContainer.BindData(viewData.goodsItemList.DataList, delegate(UnityEngine.GameObject item, CommonGoodsItemViewData data)
        {
            item.GetComponent<CommonGoodsItem>().BindData(data);
        }
        );
    }
}
