/*
 * Fills a scroll view with the assistant's menu groups; for each group the scroll panel provides
 * an object whose AssistantMenuGroupPanel then binds that group's title and entries.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MHelp.View.Assistant;

/// <summary>
/// 助手功能菜单中的菜单面板组件
/// </summary>
class AssistantMenuPanel : MonoBehaviour
{
    [SerializeField]
    ScrollViewPanel scrollPanel;

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(ListViewData<AssistantMenuGroupViewData> listVD)
    {
        scrollPanel.BindData(listVD.DataList,
            (GameObject obj, AssistantMenuGroupViewData vd) =>
            {
                obj.GetComponent<AssistantMenuGroupPanel>().BindData(vd);
            });
    }
}
