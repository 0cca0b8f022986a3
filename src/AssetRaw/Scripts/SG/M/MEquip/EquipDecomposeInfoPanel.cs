/*
 * Fills the decompose-confirmation panel. The title, info and button captions are resolved from
 * fixed localisation keys, and the material list is rebuilt from the view data's award list. Each
 * row must carry an AwardGrid that binds one award entry.
 */
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.Core.Common;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.Grid;

class EquipDecomposeInfoPanel : MonoBehaviour
{
    [SerializeField] private Text titleText;
    [SerializeField] private Text descText;

    [SerializeField] private Text cancelBtnText;
    [SerializeField] private Text decomposeBtnText;

    [SerializeField] private ListPanel materialList;

    public void BindData(EquipDecomposeInfoViewData viewData)
    {
        titleText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEINFOVIEW_TITLE"];
        descText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEINFOVIEW_INFO"];
        cancelBtnText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEINFOVIEW_CANCEL_BTN"];
        decomposeBtnText.text = (string) Local.Ins["EQUIP_EQUIPDECOMPOSEINFOVIEW_DECOMPOSE_BTN"];

        // Rows are bound from AwardList.DataList. Each row object needs an AwardGrid component, or
        // GetComponent returns null and the lambda throws.
        materialList.BindData(viewData.AwardList.DataList, (item, data) => { item.GetComponent<AwardGrid>().BindData(data); });
    }
}
