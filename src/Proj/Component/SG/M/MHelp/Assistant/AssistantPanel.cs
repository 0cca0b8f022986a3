/*
 * Root component of the assistant popup: binds the title, the tab bar and two content areas, a
 * description panel and the menu panel, from one AssistantViewData.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MHelp.View.Assistant;

/// <summary>
/// 助手功能菜单的面板组件
/// </summary>
class AssistantPanel : MonoBehaviour
{
    [SerializeField]
    Text title;
    [SerializeField]
    TabbarPanel tabbarPanel;
    [SerializeField]
    GameObject descPanel;
    [SerializeField]
    AssistantMenuPanel menuPanel;

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(AssistantViewData vd)
    {
        title.BindText(vd.Title);
        tabbarPanel.BindData(vd.Tabbar);
        // The same ShowDescPanel flag drives both areas in opposite senses, so the description and
        // the menu groups take turns instead of showing together.
        descPanel.BindActive(vd.ShowDescPanel);
        menuPanel.BindUnActive(vd.ShowDescPanel);
        menuPanel.BindData(vd.MenuGroupList);
    }
}
