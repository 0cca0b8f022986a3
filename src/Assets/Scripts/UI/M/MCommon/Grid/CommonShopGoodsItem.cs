/*
 * Binds a shop goods row that has two alternative buttons. ShowOperationBtn1 shows the first
 * catcher's object and hides the second's, and the reverse when false, so exactly one button is
 * visible. Both catchers carry the same row data, so either click handler can read it.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Visual;

internal class CommonShopGoodsItem : MonoBehaviour
{
    [SerializeField]
    private ItemGrid grid;
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text descText;
    [SerializeField]
    private Text numText;
    [SerializeField]
    private Text priceText;
    [SerializeField]
    private Text operationBtnText;
    [SerializeField]
    private UIEventCatcher operationBtnCatcher;
    [SerializeField]
    private Text operationBtn1Text;
    [SerializeField]
    private UIEventCatcher operationBtn1Catcher;

    public void BindData(CommonShopGoodsItemViewData viewData)
    {
        grid.BindData(viewData.Goods);
        nameText.BindText(viewData.Name);
        descText.BindText(viewData.Desc);
        numText.BindText(viewData.Num);
        priceText.BindText(viewData.Price);
        // Button labels come from fixed localization keys, not from the view data.
        operationBtnText.text = "MORE_GOODS_USED_BTN_TEXT".GetLan();
        operationBtnCatcher.gameObject.BindActive(viewData.ShowOperationBtn1);
        operationBtnCatcher.Data = viewData;

        // The second label is set even while its button is hidden, so it is ready when the flag
        // flips.
        operationBtn1Text.text = "MORE_GOODS_BUY_USED_BTN_TEXT".GetLan();
        operationBtn1Catcher.gameObject.BindUnActive(viewData.ShowOperationBtn1);
        operationBtn1Catcher.Data = viewData;
    }
}
