/*
 * Fills the legion welfare window's daily welfare tab. It shows level, construction, donation and
 * daily cost values taken from DailyWelfareViewData, plus a row of award grids. It then sets the
 * claimed and claim buttons.
 */
using UnityEngine;
using Assets.Src.SG.M.MLegionWelfare.View;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine.UI;

/// <summary>
/// 军团-福利界面- 每日福利标签页 组件
/// </summary>
class DailyWelfareContainer: MonoBehaviour
{
    public Text levelText; //当前等级
    public Text constructionsText; //当前建设度
    public Text donateText; //当前捐献
    public Text infoText; //当前福利标题
    public Text costText; //每日消耗
    public ListPanel awardContainer; //当前福利bar
    public Text checkBtnText;//查看按钮文本
    public GameObject gainedBtn; //已领取按钮
    public Text gainedBtnText;//已领取按钮文本
    public Button gainBtn; //领取按钮
    public Text gainBtnText;//领取按钮文本

    public void BindData(DailyWelfareViewData viewData)
    {
        //当前等级
        levelText.BindText(viewData.Level);
        //当前建设度
        constructionsText.BindText(viewData.Constructions);
        //当前捐献
        donateText.BindText(viewData.Donate);
        //当前福利标题
        infoText.text = "LEGION_LEGIONWELFAREVIEW_CURR_WELFARE".GetLan();
        //每日消耗
        costText.BindText(viewData.Cost);
        //当前福利bar
        awardContainer.BindData(viewData.Award.DataList, (item, data) =>
        {
            // Each award row must carry an AwardGrid.
            item.GetComponent<AwardGrid>().BindData(data);
        });
        //查看按钮文本
        checkBtnText.text = "LEGION_LEGIONWELFAREVIEW_CHECK_BTN".GetLan();
        //已领取按钮
        gainedBtn.BindActive(viewData.ShowGained);
        gainedBtnText.text = "LEGION_LEGIONWELFAREVIEW_GAINED_BTN".GetLan();
        //领取按钮
        gainBtn.gameObject.BindActive(viewData.ShowGain);
        gainBtnText.text = "LEGION_LEGIONWELFAREVIEW_GAIN_BTN".GetLan();
        // Visibility (ShowGain) and interactability (CanGain) are separate flags, so the claim
        // button can be visible but disabled. The claimed button follows its own ShowGained flag.
        gainBtn.BindInteractable(viewData.CanGain);
    }
}
