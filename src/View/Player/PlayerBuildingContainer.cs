/*
 * Binds the building tab: a scrolling list of buildings, each row bound through its
 * PlayerBuildingItem, plus the auto-build area with its time, gold, toggle and status texts. Two
 * fixed labels are not view data and are filled from localized strings by key.
 */
using Assets.Src.SG.M.MPlayer.View;
using UnityEngine;
using UnityEngine.UI;

internal class PlayerBuildingContainer : MonoBehaviour
{
    public ScrollViewPanel scrollView;
    public GameObject autoBuildContainer;
    public GameObject OpenContainer;
    public Text nameText;
    public Text descText;
    public Text goldText;
    public Toggle autoBuild;
    public Text autoBuildStatusText;
    public Text buyBtnText;

    public void BindData(PlayerBuildingInfoViewData viewData)
    {
        scrollView.BindData<PlayerBuildingItemViewData>(viewData.BuildingList.DataList,
            (item, data) => { item.GetComponent<PlayerBuildingItem>().BindData(data); });
        // One flag, OpenAutoBuildContainer, feeds both the auto-build container and OpenContainer,
        // through BindActive and BindUnActive respectively.
        DataBindingExtensions.BindActive(autoBuildContainer, viewData.OpenAutoBuildContainer);
        DataBindingExtensions.BindUnActive(OpenContainer, viewData.OpenAutoBuildContainer);
        DataBindingExtensions.BindText(nameText, viewData.TimeInfo);
        // The description and buy button labels are looked up by localization key with GetLan each
        // time BindData runs.
        descText.text = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_INFO_1");
        DataBindingExtensions.BindText(goldText, viewData.GoldInfo);
        DataBindingExtensions.BindIsOn(autoBuild, viewData.AutoBuild, true);
        DataBindingExtensions.BindText(autoBuildStatusText, viewData.AutoBuildStatus);
        buyBtnText.text = CommonExtensions.GetLan("PLAYER_PLAYERINFOVIEW_BUILD_AUTO_BUILD_BUY_BTN");
    }
}
