/*
 * Shows one assistant menu entry: a description text and a clickable link, both filled from the
 * same view data object passed to BindData.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MHelp.View.Assistant;

/// <summary>
/// 助手功能菜单中的菜单项组件
/// </summary>
class AssistantMenuItem : MonoBehaviour
{
    [SerializeField]
    Text desc;
    [SerializeField]
    LinkText link;

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(AssistantMenuViewData vd)
    {
        desc.BindText(vd.Desc);
        link.BindData(vd.Link);
    }
}
