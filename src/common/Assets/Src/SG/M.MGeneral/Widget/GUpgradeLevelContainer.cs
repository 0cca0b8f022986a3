/*
 * Fills the level-upgrade section of the promotion panel from a GUpgradeLevelViewData. BindData
 * sets the fixed localized labels once and binds everything else to observable values and lists.
 * That covers the current abilities, the training setup (queue count, time and rate selectors) and
 * the active training state (time, rate, levels, experience bar and experience items). The train
 * and training containers both follow IsTraining, one through BindUnActive and the other through
 * BindActive.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.View;
using Assets.Src.SG.System.Visual;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The public fields are set in the Unity inspector. All of them must be assigned before BindData
/// runs, because it dereferences each one.
/// </summary>
class GUpgradeLevelContainer : UnityEngine.MonoBehaviour
{
    //Current Info
    public Text currAbilityText;
    public ListPanel abilityListContainer;

    //Train Container
    public GameObject trainContainer;
    public GameObject trainingContainer;
    public Text queueNumText;
    public Text timeInfoText;
    public TabbarPanel selectTimePanel;
    public Text rateInfoText;
    public TabbarPanel selectRatePanel;
    public Text startText;

    //Training Container
    public Text timeText;
    public Text rateText;
    public Text levelText;
    public Text nextLevelText;
    public ProgressBarPanel expBar;
    public Text tipsText;
    public ScrollViewPanel expItemContainer;
    public Text buyTipsText;
    public Text endBtnText;

    public void BindData(GUpgradeLevelViewData viewData)
    {
        //Current Info
        currAbilityText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_CURR_ABILITY");
        // Each ability string is written into the Text component of the item created for it, so
        // the list item needs a Text component.
        abilityListContainer.BindData<string>(viewData.Abilitys, (item, data) =>
            {
                item.GetComponent<Text>().text = data;
            });

        //Train Container
        trainContainer.BindUnActive(viewData.IsTraining);
        trainingContainer.BindActive(viewData.IsTraining);
        queueNumText.BindText(viewData.QueueNum);
        timeInfoText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TIME_INFO");
        selectTimePanel.BindData(viewData.SelectTime);
        rateInfoText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_RATE_INFO");
        selectRatePanel.BindData(viewData.SelectRate);
        startText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_START_TRAIN_BTN");

        //Training Container
        timeText.BindText(viewData.TimeInfo);
        rateText.BindText(viewData.RateInfo);
        levelText.BindText(viewData.Level);
        nextLevelText.BindText(viewData.NextLevel);
        expBar.BindData(viewData.ExpBar);
        tipsText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TIPS_INFO");
        // Experience items are bound from the DataList of ExpItems, and each item hands its data
        // to its GeneralGoodsItem component.
        expItemContainer.BindData<GeneralGoodsItemViewData>(viewData.ExpItems.DataList, (item, data) =>
            {
                item.GetComponent<GeneralGoodsItem>().BindData(data);
            });
        buyTipsText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TIPS");
        endBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_END_BTN");
    }
}
