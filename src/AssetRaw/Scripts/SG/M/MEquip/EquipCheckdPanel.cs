/*
 * Fills the pop-up panel shown when an equipment item is selected, from one view-data object
 * passed to BindData. The item grid, ability list, stat texts and button states come from the view
 * data. The title and button captions are fixed localisation keys resolved through GetLan. The
 * put-on and take-off buttons are shown or hidden, while the decompose button stays visible and is
 * only enabled or disabled.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MEquip.View;
using UnityEngine;
using UnityEngine.UI;

//装备选中后弹出的界面
class EquipCheckdPanel : MonoBehaviour
{
    [SerializeField] private Text titleText;
    [SerializeField] private AwardGrid equipGrid;
    [SerializeField] private Text powerText;

    [SerializeField] private ListPanel abilityContainer;

    [SerializeField] private Text categoryText;
    [SerializeField] private Text starText;
    [SerializeField] private Text strenText;

    [SerializeField] private Button decomposeBtn;
    [SerializeField] private Text decomposeBtnText;

    [SerializeField] private GameObject putBtn;
    [SerializeField] private Text putBtnText;

    [SerializeField] private GameObject takeBtn;
    [SerializeField] private Text takeBtnText;

    [SerializeField] private Text strenBtnText;
    [SerializeField] private Text starBtnText;

    public void BindData(EquipCheckedViewData viewData)
    {
        equipGrid.BindData(viewData.EquipItem);
        // Each row of the ability list is expected to carry a Text component on its root object,
        // which receives one description string.
        abilityContainer.BindData(viewData.AbilityDescList, (item, data) => { item.GetComponent<Text>().text = data; });
        
        powerText.BindText(viewData.Power);
        categoryText.BindText(viewData.Category);
        starText.BindText(viewData.Star);
        strenText.BindText(viewData.Stren);
        putBtn.BindActive(viewData.ShowPutBtn);
        takeBtn.BindActive(viewData.ShowTakeBtn);
        // Decompose is bound to interactable rather than active, so the button stays on screen and
        // greys out when the item cannot be decomposed.
        decomposeBtn.BindInteractable(viewData.CanDecompose);

        //title description
        titleText.text = $"EQUIP_EQUIPCHECKEDVIEW_TITLE".GetLan();
        decomposeBtnText.text = $"EQUIP_EQUIPCHECKEDVIEW_DECOMPOSE_BTN".GetLan();
        strenBtnText.text = $"EQUIP_EQUIPCHECKEDVIEW_STREN_BTN".GetLan();
        starBtnText.text = $"EQUIP_EQUIPCHECKEDVIEW_STAR_BTN".GetLan();
        putBtnText.text = $"EQUIP_EQUIPCHECKEDVIEW_PUT_ON_BTN".GetLan();
        takeBtnText.text = $"EQUIP_EQUIPCHECKEDVIEW_TAKE_OFF_BTN".GetLan();
    }
}
