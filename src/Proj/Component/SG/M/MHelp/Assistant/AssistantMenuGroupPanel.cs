/*
 * Shows one group of the assistant menu: a title bound to the group's text value, and a list whose
 * spawned rows each get one menu entry through their AssistantMenuItem component.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MHelp.View.Assistant;

/// <summary>
/// 助手功能菜单中的菜单组面板组件
/// </summary>
class AssistantMenuGroupPanel : MonoBehaviour
{
    [SerializeField]
    Text title;
    [SerializeField]
    ListPanel listPanel;

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(AssistantMenuGroupViewData vd)
    {
        title.BindText(vd.Title);
        listPanel.BindData(vd.MenuList.DataList,
            (GameObject obj, AssistantMenuViewData menuVD) => {
                obj.GetComponent<AssistantMenuItem>().BindData(menuVD);
            });
    }
}
