/*
 * Root component of the help panel: binds the introductory description and fills a list with one
 * HelpInfoItem per help entry in HelpViewData.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MHelp.View;

/// <summary>
/// 帮助界面的面板组件
/// </summary>
class HelpPanel : MonoBehaviour
{
    public Text desc;
    public ListPanel infoList;

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(HelpViewData vd)
    {
        desc.BindText(vd.Desc);
        infoList.BindData(vd.InfoList.DataList, 
            (GameObject obj, HelpInfoViewData infoVD) =>
            {
                obj.GetComponent<HelpInfoItem>().BindData(infoVD);
            });
    }
}
