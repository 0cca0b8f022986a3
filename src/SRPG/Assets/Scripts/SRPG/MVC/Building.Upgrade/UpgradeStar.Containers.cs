/*
 * Fills the star-upgrade section of a general's promotion view from a GUpgradeStarViewData:
 * localized labels, the ability list, the current and next star rows, and the reward items in a
 * scroll view. At the top star, the star comparison is hidden and the top-star label is shown
 * instead.
 */
using Assets.Src.SG;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MGeneral.View;
using FF.Event.Observable;
using UnityEngine;
using UnityEngine.UI;

internal class GUpgradeStarContainer : MonoBehaviour
{
    public Text currAbilityText;
    public ListPanel abilityListContainer;
    public GameObject starContainer;
    public StarListPanel starListPanel;
    public StarListPanel nextStarListPanel;
    public Text TopStarText;
    public ScrollViewPanel StarItemContainer;

    public Text upgradeStarBtnText;

    public void BindData(GUpgradeStarViewData viewData)
    {
        currAbilityText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_CURR_ABILITY");
        TopStarText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_TOP_STAR");
        upgradeStarBtnText.text = CommonExtensions.GetLan("GENERAL_GENERALPROMOTEVIEW_UPGRADE_STAR_BTN");

        abilityListContainer.BindData(viewData.Abilitys, (GameObject item, string data)
            => item.GetComponent<Text>().text = data);

        starListPanel.BindData(viewData.Star);
        nextStarListPanel.BindData(viewData.NextStar);
        // starContainer and TopStarText are bound to the same TopStar flag in opposite senses, one
        // through BindUnActive and the other through BindActive.
        starContainer.BindUnActive(viewData.TopStar);
        TopStarText.gameObject.BindActive(viewData.TopStar);

        StarItemContainer.BindData(viewData.StarItems.DataList,
            (GameObject item, AwardGridViewData data) =>
            item.GetComponent<AwardGrid>().BindData(data)
            );
    }
}
