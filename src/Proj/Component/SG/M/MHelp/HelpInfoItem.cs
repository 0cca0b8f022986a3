/*
 * Shows one collapsible help entry: a clickable title, its list of detail rows, and opened and
 * closed icons, all switched by the entry's Unfold flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.M.MHelp.View;
using Assets.Src.SG.System.Visual;

/// <summary>
/// 帮助界面中的帮助条组件
/// </summary>
class HelpInfoItem : MonoBehaviour
{
    [SerializeField]
    Text title;
    [SerializeField]
    ListPanel detailList;
    [SerializeField]
    Image opened;   //展开时才显示
    [SerializeField]
    Image closed;   //收缩时才显示

    /// <summary>
    /// 使用视图数据设置组件
    /// </summary>
    public void BindData(HelpInfoViewData vd)
    {
        title.BindText(vd.Title);
        // The view data is attached to the title's visual element so that HelpView's click handler
        // can read it back and pass its ItemID to the presenter.
        title.GetVisualElement().Data = vd;
        detailList.BindData(vd.DetailList.DataList,
            (GameObject obj, HelpInfoDetailViewData detailVD) =>
            {
                obj.GetComponent<HelpInfoDetailItem>().BindData(detailVD);
            });
        detailList.gameObject.BindActive(vd.Unfold);   //只在展开时才显示详细信息面板
        opened.BindActive(vd.Unfold);
        closed.BindUnActive(vd.Unfold);
    }
}
