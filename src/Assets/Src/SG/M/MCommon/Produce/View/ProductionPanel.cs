/*
 * Shows the producible item list in a scroll view; UpdateData binds each row object, which must
 * carry a ProductionItem, to its item data.
 */
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;
using UnityEngine;

class ProductionPanel : MonoBehaviour
{
    public ScrollViewPanel scrollViewPanel;

    public void BindData(ListViewData<ProductionItemViewData> vd) {
        scrollViewPanel.BindData(vd.DataList, UpdateData);
    }

    private void UpdateData(GameObject obj, ProductionItemViewData vd) {
        obj.GetComponent<ProductionItem>().BindData(vd);
    }
}
