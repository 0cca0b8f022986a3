/*
 * Displays the warehouse reserve panel header and fills its scroll view with one
 * WarehouseReserveItem per entry in WRViewData.ResourcesItemList.
 */
using Assets.Src.SG.M.MWarehouseReserve.View;
using UnityEngine;
using UnityEngine.UI;

class WarehouseReservePanel : MonoBehaviour
{
    public Icon icon;

    public Text nameText;

    public Text descText;

    public ScrollViewPanel scrollView;

    public void BindData(WRViewData vd)
    {
        icon.BindName(vd.IconName);
        // The icon is reset to a fixed 0.8 scale on every bind.
        icon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        nameText.BindText(vd.Name);
        descText.BindText(vd.Desc);
        // The scroll view creates one row object per list entry and hands each one to
        // UpdateResource.
        scrollView.BindData<WRItemViewData>(vd.ResourcesItemList.DataList, UpdateResource);
    }

    private void UpdateResource(GameObject obj, WRItemViewData vd)
    {
        // Every row object must carry a WarehouseReserveItem, or GetComponent returns null and the
        // next line throws NullReferenceException.
        var itemPanel = obj.GetComponent<WarehouseReserveItem>();
        itemPanel.BindData(vd);
    }
}
