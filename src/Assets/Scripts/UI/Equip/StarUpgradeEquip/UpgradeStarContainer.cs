/*
 * Fills the equipment star-upgrade panel from an EquipUpgradeStarViewData: the equipment grid,
 * power, ability lines, level and star texts, the cost list, an optional extra material, and the
 * upgrade or buy button. BindData binds the widgets to view data values and sets the fixed labels
 * from Local. It also subscribes a handler that plays the effect and a sound whenever ShowEffect
 * fires.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MEquip.View;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.Core.Common;
using FF.Unity.Visula;

class UpgradeStarContainer : MonoBehaviour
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
    private Text costInfoText;
    [SerializeField]
    private ListPanel costItemList;

    [SerializeField]
    private Text extraInfoText;
    [SerializeField]
    private AwardGrid extraItem;
    [SerializeField]
    private Toggle selectToggle;
    [SerializeField]
    private FFUISpriteAnime effect;
    [SerializeField]
    private Text upgradeStarBtnText;
    [SerializeField]
    private GameObject upgradeStarBtn;
    [SerializeField]
    private GameObject buyBtn;
    [SerializeField]
    private Text buyBtnText;
    #endregion

    #region 绑定数据
    public void BindData(EquipUpgradeStarViewData viewData)
    {
        equipGrid.BindData(viewData.EquipItem);
        powerText.BindText(viewData.Power);
        // Each list item needs a Text component, which receives one ability description string.
        abilityContainer.BindData<string>(viewData.AbilityDescList, (item, data) => {
            item.GetComponent<Text>().text = data;
        });
        strenLevelText.BindText(viewData.StrenLevel);
        starText.BindText(viewData.Star);

        costInfoText.BindText(viewData.CostInfo);
        costItemList.BindData<AwardGridViewData>(viewData.CostItemList.DataList, (item, data) => {
            item.GetComponent<AwardGrid>().BindData(data);
        });

        extraInfoText.text = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_STAR_USE_MATERIAL"];
        extraItem.BindData(viewData.ExtraItem);
        selectToggle.BindIsOn(viewData.SelectExtraItem);

        upgradeStarBtnText.text = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_STAR_BTN"];

        // Both buttons follow ShowBuyBtn, one through BindUnActive and the other through
        // BindActive, so they are meant to show opposite states.
        upgradeStarBtn.BindUnActive(viewData.ShowBuyBtn);
        buyBtn.BindActive(viewData.ShowBuyBtn);
        buyBtnText.text = (string)Local.Ins["EQUIP_EQUIPIMPOVEVIEW_BUY_BTN"];

        viewData.ShowEffect.OnTrigger.AddHandler(() => {
            // activeSelf checks only this object's own flag, not its parents', so the effect and
            // sound are skipped only while the panel itself is switched off.
            if (gameObject.activeSelf)
            {
                effect.PlayAndAutoCloseAnime(true);
                AudioService.Ins.PlayAudio(SGAudioType.EFFECT_UI_RISINGSTAR_219);
            }
        });
    }
    #endregion
}
