/*
 * Shows the daily welfare details popup: a localized title above a scroll list with one
 * DailyWelfareItem per entry.
 */
using Assets.Src.SG.M.MLegionWelfare.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 军团-福利界面- 每日福利标签页 组件
/// </summary>
class DailyWelfareInfoPanel : MonoBehaviour
{
    public Text titleText; //标题
    public ScrollViewPanel awardPanel; //福利列表

    public void BindData(DailyWelfareInfoViewData viewData)
    {
        //标题
        titleText.text = "LEGION_DAILYWELFAREVIEW_TITLE".GetLan();
        //福利列表
        awardPanel.BindData(viewData.DailyWelfareItemList.DataList, (item, data) => { item.GetComponent<DailyWelfareItem>().BindData(data); });
    }
}
