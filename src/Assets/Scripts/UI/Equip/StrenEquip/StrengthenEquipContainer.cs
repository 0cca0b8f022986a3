/*
 * Fills the equipment strengthen panel from an EquipStrengthenViewData: the equipment grid, power,
 * ability lines, level, star and rate texts, a cost list, an extra item with its selected count
 * and rate, and a fixed button label. BindData also subscribes to ShowEffect, so each trigger
 * plays the strengthen animation and sound.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.Core.Common;
using FF.Unity.Visula;

class StrengthenEquipContainer : MonoBehaviour
{
    #region UI引用
    [SerializeField]
    private AwardGrid equipGrid;
    [SerializeField]
    private Text powerText;
    [SerializeField]
    private ListPanel abilityContainer;
    [SerializeField]
    private Text strenLevelText;
    [SerializeField]
    private Text starText;
    [SerializeField]
    private Text rateText;

    [SerializeField]
    private Text costInfoText;
    [SerializeField]
    private ListPanel costItemList;
    [SerializeField]
    private Text extraInfoText;
    [SerializeField]
    private ItemGrid extraItem;
    [SerializeField]
    private Text selectedNumText;
    [SerializeField]
    private Text selectRateText;
    [SerializeField]
    private FFUISpriteAnime effect;
    [SerializeField]
    private Text strenBtnText;
    #endregion

    #region 绑定数据
    public void BindData(EquipStrengthenViewData viewData)
    {
        equipGrid.BindData(viewData.EquipItem);
        powerText.BindText(viewData.Power);
        // Each ability list item needs a Text component to receive one description string.
        abilityContainer.BindData<string>(viewData.AbilityDescList, (item, data) => {
            item.GetComponent<Text>().text = data;
        });
        strenLevelText.BindText(viewData.StrenLevel);
        starText.BindText(viewData.Star);
        rateText.BindText(viewData.RateDesc);
        selectRateText.BindText(viewData.SelectRate);

        // Unlike the star-upgrade panel, this panel uses a fixed localized string for the cost
        // heading, while the extra-item line is bound to view data.
        costInfoText.text = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_STREN_COST"];
        costItemList.BindData<AwardGridViewData>(viewData.CostItemList.DataList, (item, data) =>
        {
            item.GetComponent<AwardGrid>().BindData(data);
        });

        extraInfoText.BindText(viewData.ExtraItemNumDesc);
        extraItem.BindData(viewData.ExtraItem);
        selectedNumText.BindText(viewData.SelectExtraItemNum);

        strenBtnText.text = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_STREN_BTN"];

        viewData.ShowEffect.OnTrigger.AddHandler(() =>
        {
            // The effect and sound run only while this object's own active flag is set; an
            // inactive panel ignores the trigger.
            if (gameObject.activeSelf)
            {
                effect.PlayAndAutoCloseAnime(true);
                AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_STRENGTHEN_218);
            }
        });
    }
    #endregion
}
