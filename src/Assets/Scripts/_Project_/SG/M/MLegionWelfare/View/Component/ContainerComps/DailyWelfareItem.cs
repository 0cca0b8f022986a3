/*
 * One row of the daily welfare list: a requirement text plus a horizontal list of AwardGrid cells
 * for that tier's rewards.
 */
using UnityEngine;
using Assets.Src.SG.M.MLegionWelfare.View;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.UI;

/// <summary>
/// 军团-福利界面- 每日福利标签页 组件
/// </summary>
class DailyWelfareItem : MonoBehaviour
{
    public Text demandText; //需求文本
    public ListPanel awardContainer; //福利bar

    public void BindData(DailyWelfareItemViewData viewData)
    {
        //需求文本
        demandText.BindText(viewData.Demand);
        //福利bar
        awardContainer.BindData(viewData.Award.DataList, (item, data) => 
        { 
            item.GetComponent<AwardGrid>().BindData(data); 
        });
    }
}
