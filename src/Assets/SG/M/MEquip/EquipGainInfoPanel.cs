/*
 * Fills the equipment-source panel: a localised title plus a scroll view built from
 * ItemList.DataList, with each row bound by its EquipGainInfoItem component.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MEquip.View;
using UnityEngine;
using UnityEngine.UI;

class EquipGainInfoPanel : MonoBehaviour
{
    public Text titleText;

    public ScrollViewPanel scrollView;

    public void BindData(EquipGainInfoViewData viewData)
    {
        titleText.text = $"EQUIP_EQUIPGAININFOVIEW_TITLE".GetLan();
        scrollView.BindData(viewData.ItemList.DataList, (item, data) => { item.GetComponent<EquipGainInfoItem>().BindData(data); });
    }
}
