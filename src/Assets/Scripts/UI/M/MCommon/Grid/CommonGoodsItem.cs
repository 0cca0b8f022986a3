/*
 * Binds a goods row to its widgets: the item grid, name, description and cost texts, and an
 * operation button whose label, interactable state and visibility follow the view data.
 * ShowIconAndNum drives the cost text and the icon-and-number widget in opposite directions, so at
 * most one of them shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MBattle;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.System.Visual;

internal class CommonGoodsItem : MonoBehaviour {
    [SerializeField]
    private ItemGrid grid; 
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text descText;
    [SerializeField]
    private SGText costText;
    [SerializeField]
    private Text operationBtnText; 
    [SerializeField]
    private UIEventCatcher operationBtnCatcher;
    [SerializeField]
    private Button operationBtn;
    [SerializeField]
    private IconAndNum iconAndNum;

    public void BindData(CommonGoodsItemViewData viewData) {
        grid.BindData(viewData.Goods);
        // The grid's visual element gets the whole row data, not just the grid data, so handlers
        // on the grid can reach the row.
        grid.GetVisualElement().Data = viewData;
        nameText.BindText(viewData.Name);
        descText.BindText(viewData.Desc);
        costText.BindText(viewData.Cost);
        operationBtnText.BindText(viewData.OperationInfo);
        operationBtn.BindInteractable(viewData.CanOperation);
        operationBtn.gameObject.BindActive(viewData.ShowOperationBtn);
        operationBtnCatcher.Data = viewData;
        costText.gameObject.BindUnActive(viewData.ShowIconAndNum);
        // iconAndNum is optional. Without it, a true ShowIconAndNum only hides the cost text.
        if (iconAndNum.IsNotNull())
        {
            iconAndNum.gameObject.BindActive(viewData.ShowIconAndNum);
            iconAndNum.BindData(viewData.IconAndNum);
        }
    }
}
