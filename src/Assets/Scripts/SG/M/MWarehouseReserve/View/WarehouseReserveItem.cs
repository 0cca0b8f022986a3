/*
 * Displays one warehouse resource row from a WRItemViewData. It also puts data on its click
 * catchers so that WRView's handlers can tell which row was clicked.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MWarehouseReserve.View;
using Assets.Src.SG.System.Visual;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class WarehouseReserveItem : MonoBehaviour
{
    public ItemGrid icon;

    public Text nameText;

    public Text productionText;

    public Text capacityText;

    public ProgressBarPanel pBarPanel;

    public UIEventCatcher infoBtnCatcher;

    public UIEventCatcher addBtnCatcher;

    public GameObject arrowsUp;

    public void BindData(WRItemViewData vd)
    {
        icon.BindData(vd.Icon);
        nameText.BindText(vd.Name);
        productionText.BindText(vd.Production);
        capacityText.BindText(vd.CapacityText);
        pBarPanel.BindData(vd.PBarViewData);

        arrowsUp.BindActive(vd.IsGaining);

        // Both button catchers carry the whole row data. WRView's InfoBtn and AddBtn handlers read
        // it back with GetData<WRItemViewData>().
        infoBtnCatcher.Data = addBtnCatcher.Data = vd;
        // The icon's visual element carries only the ItemGridViewData, which is the type WRView's
        // ItemGrid click handler reads.
        icon.gameObject.GetVisualElement().Data = vd.Icon;
    }
}
