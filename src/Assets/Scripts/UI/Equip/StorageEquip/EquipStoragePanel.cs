/*
 * Binds the equipment storage screen: localized decompose labels, a tab bar whose content objects
 * follow ContentVisible, tab prompt markers, and three scrolling lists for equipment, chips and
 * materials. Each list's callback binds one data entry to the matching component on its item
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SLua;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MEquip.Domain;

class EquipStoragePanel : MonoBehaviour
{
    #region UI引用
    public TabbarPanel tabbar;
    public List<GameObject> tabContent;
    public ScrollViewPanel equipContainer;
    public ScrollViewPanel chipContainer;
    public ScrollViewPanel materialContainer;

    public Text decomposeBtnText;
    public Text decomposeBtnText1;
    public Text decomposeText;
    public Text decomposeText1;
    #endregion
    #region 绑定数据
    public void BindData(EquipStorageViewData viewData)
    {
        // Both decompose buttons use the same localized key, while the two descriptions use
        // separate keys for equipment and chips.
        decomposeBtnText.text = (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_DECOMPOSE"];
        decomposeBtnText1.text = (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_DECOMPOSE"];
        decomposeText.text = (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_DECOMPOSE_EQUIP"];
        decomposeText1.text = (string)Local.Ins["EQUIP_EQUIPSTORAGEVIEW_DECOMPOSE_CHIP"];
        tabbar.BindData(viewData.Tabbar);
        tabContent.BindAllActive(viewData.ContentVisible);

        tabbar.UpdatePromptTypeList(viewData.FuncPromptTypeList, viewData.FuncPromptTypeHideList);

        equipContainer.BindData<ItemGridViewData>(viewData.EquipItemList.DataList, (item, itemData) =>
        {
            item.GetComponent<ItemGrid>().BindData(itemData);
        });

        chipContainer.BindData<ItemGridViewData>(viewData.ChipItemList.DataList, (item, itemData) =>
        {
            item.GetComponent<ItemGrid>().BindData(itemData);
        });

        // Material entries use CommonGoodsItem, while equipment and chips use ItemGrid, so each
        // container's item template must carry the matching component.
        materialContainer.BindData<CommonGoodsItemViewData>(viewData.MaterialItemList.DataList, (item, itemData) =>
        {
            item.GetComponent<CommonGoodsItem>().BindData(itemData);
        });
    }
    #endregion
}
