/*
 * Top-level player info window made of a tab bar and four content objects. BindData stores the
 * view data, binds the tab bar and content visibility, then binds every tab's container, whether
 * visible or not.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MPlayer.View;
using UnityEngine;

internal class PlayerInfoPanel : MonoBehaviour
{
    // 4 个子面板
    public TabbarPanel tabbar;
    public List<GameObject> tabContent;

    // 分页切换记录
    private PlayerInfoViewData viewData;

    public void BindData(PlayerInfoViewData viewData)
    {
        this.viewData = viewData;
        tabbar.BindData(viewData.Tabbar);
        DataBindingExtensions.BindAllActive(tabContent, viewData.ContentVisible);

        // Fixed index order is 0 detail, 1 skill, 2 building, 3 peakedness data. tabContent needs
        // at least four entries, each with the matching component, or these calls throw.
        tabContent[0].GetComponent<PlayerDetailInfoContainer>().BindData(viewData.DetailInfo);
        tabContent[1].GetComponent<PlayerSkillContainer>().BindData(viewData.SkillInfo);
        tabContent[2].GetComponent<PlayerBuildingContainer>().BindData(viewData.BuildingInfo);
        tabContent[3].GetComponent<PlayerPeakednessDataContainer>().BindData(viewData.PeakednessDataInfo);
    }
}
