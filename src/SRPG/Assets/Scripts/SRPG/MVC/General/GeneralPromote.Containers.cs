/*
 * Fills the general promotion panel: the general's card, the power text and the tabbar. It then
 * toggles and binds three content pages for level, star and skill upgrades.
 */
using System.Collections.Generic;
using Assets.Src.SG;
using Assets.Src.SG.M.MGeneral.View;
using UnityEngine;
using UnityEngine.UI;

class GeneralPromotePanel : MonoBehaviour
{
    public GeneralItem general;
    public Text powerText;

    public TabbarPanel tabbar;
    public List<GameObject> contentList;
    
    public void BindData(GeneralPromoteViewData viewData)
    {
        this.general.BindData(viewData.General);
        this.powerText.BindText(viewData.Power);

        this.tabbar.BindData(viewData.Tabbar);
        this.tabbar.UpdatePromptTypeList(viewData.FuncPromptTypeList,viewData.FuncPromptTypeHideList);

        this.contentList.BindAllActive(viewData.ContentVisible);

        // contentList needs at least three entries in this order: level, star, skill. All three
        // are bound on every call, whichever one is visible.
        this.contentList[0].GetComponent<GUpgradeLevelContainer>().BindData(viewData.UpgradeLevelInfo);
        this.contentList[1].GetComponent<GUpgradeStarContainer>().BindData(viewData.UpgradeStarInfo);
        this.contentList[2].GetComponent<GUpgradeSkillContainer>().BindData(viewData.UpgradeSkillInfo);
    }
}
