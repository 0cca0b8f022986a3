/*
 * Binds one producible item row (icon, name, owned count and description) and shows the produce
 * button only when production requirements are met.
 */
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class ProductionItem : MonoBehaviour {
    public ItemGrid iconItemGrid;
    public Icon icon;
    public Text nameText;
    public Text ownerText;
    public Text descText;
    public UIEventCatcher produceCatcher;
    public GameObject produceBtn;

    public void BindData(ProductionItemViewData vd)
    {
        if (iconItemGrid.IsNotNull()) {
            iconItemGrid.BindData(vd.IconViewData);
            // The icon's view data is also stored on its visual element, so handlers on that
            // element can read it.
            iconItemGrid.gameObject.GetVisualElement().Data = vd.IconViewData;
        }
        if (icon.IsNotNull()) {
            icon.BindName(vd.IconName);
        }

        nameText.BindText(vd.Name);
        ownerText.BindText(vd.OwnNum);
        descText.BindText(vd.Desc);
        produceBtn.BindActive(vd.IsSatifyProduce);
        produceCatcher.Data = vd;
    }
}
