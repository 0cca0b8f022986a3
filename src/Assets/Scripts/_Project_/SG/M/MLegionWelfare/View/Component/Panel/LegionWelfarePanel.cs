/*
 * Top-level legion welfare window. It binds the tab bar, shows or hides each tab's content,
 * applies red-dot prompts, then passes each sub-view-data to its tab's container.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MLegionWelfare.View;
using UnityEngine;

/// <summary>
/// 军团-福利界面- 主界面组件
/// </summary>
class LegionWelfarePanel : MonoBehaviour
{
    public TabbarPanel tabbar;
    /// <summary>
    /// Must hold at least three entries, ordered daily welfare, battle welfare, daily activity.
    /// </summary>
    public List<GameObject> tabContent;

    public void BindData(LegionWelfareViewData viewData)
    {
        tabbar.BindData(viewData.Tabbar);
        //标签页内容显示
        tabContent.BindAllActive(viewData.ContentVisible);
        //标签按钮红点
        tabbar.UpdatePromptTypeList(viewData.FuncPromptTypeList, viewData.FuncPromptTypeHideList);
        //标签第一个是否领取福利
        tabContent[0].GetComponent<DailyWelfareContainer>().BindData(viewData.DaliyWelfare);
        //标签第二个是否领取福利
        tabContent[1].GetComponent<BattleWelfareContainer>().BindData(viewData.BattleWelfare);
        //标签第三个是否领取福利
        tabContent[2].GetComponent<DailyActiveContainer>().BindData(viewData.DailyActive);
    }
}
