/*
 * Fills the skill-upgrade section of the promotion panel. BindData sets the localized tips label
 * and binds the skill list and the skill experience item list through item callbacks. It also ties
 * the description texts, level texts and experience bar to observable values in
 * GUpgradeSkillViewData.
 */
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

class GUpgradeSkillContainer : UnityEngine.MonoBehaviour
{
    public ScrollViewPanel skillContainer;
    public Text unlockDescText;
    public Text descText;
    public Text levelText;
    public Text nextLevelText;
    public ProgressBarPanel expBar;
    public ScrollViewPanel expItemContainer;
    public Text tipsText;

    public void BindData(GUpgradeSkillViewData viewData)
    {
        tipsText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TIPS");
        // Each skill entry is drawn by the AwardGrid component on its item.
        skillContainer.BindData<AwardGridViewData>(viewData.Skills.DataList, (item, data) =>
            {
                item.GetComponent<AwardGrid>().BindData(data);
            });
        unlockDescText.BindText(viewData.UnlockDesc);
        descText.BindText(viewData.Desc);
        levelText.BindText(viewData.Level);
        nextLevelText.BindText(viewData.NextLevel);
        expBar.BindData(viewData.ExpBar);
        expItemContainer.BindData<GeneralGoodsItemViewData>(viewData.SkillItems.DataList, (item, data) =>
            {
                item.GetComponent<GeneralGoodsItem>().BindData(data);
            });
    }
}
