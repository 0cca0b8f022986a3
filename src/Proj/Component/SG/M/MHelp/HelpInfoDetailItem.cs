/*
 * Shows one help detail row, binding its title and description texts from a
 * HelpInfoDetailViewData.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MHelp.View;

/// <summary>
/// 帮助界面中的帮助详细信息列表组件
/// </summary>
class HelpInfoDetailItem : MonoBehaviour
{
    public Text title;
    public Text desc;

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(HelpInfoDetailViewData vd)
    {
        title.BindText(vd.Title);
        desc.BindText(vd.Desc);
    }
}
