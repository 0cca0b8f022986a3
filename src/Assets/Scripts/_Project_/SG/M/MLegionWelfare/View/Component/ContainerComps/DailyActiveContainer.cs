/*
 * Fills the legion welfare window's daily activity tab from one DailyActiveViewData in a single
 * BindData pass. Level, experience bar and welfare text come straight from the view data, and
 * fixed labels come from localization keys. Three lists are filled through per-row callbacks:
 * claimable rewards, claimed rewards and activity missions. Each list's empty-state label and the
 * two buttons are shown or hidden by flags that the view data computes, not by this component.
 */
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MLegionWelfare.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 军团-福利界面- 每日活跃标签页 组件
/// </summary>
class DailyActiveContainer : MonoBehaviour
{
    /// <summary>
    /// Each entry of LevelInfo becomes one row, drawn by that row's SpriteText.
    /// </summary>
    public ListPanel levelContainer; //当前等级面板
    public ProgressBarPanel expBar; //当前经验框
    public Text levelWelfareText; //等级福利头
    public Text infoText; //等级福利信息
    public Text rankBtnText; //排行按钮文本
    public Text gainInfoText; //可领取奖励标题
    public ListPanel gainAwardList; //可领取奖励列表
    public Text gainNullText; //可领取奖励空提示
    public Text gainedInfoText; //已领取奖励标题
    public ListPanel gainedAwardList; //已领取奖励列表
    public Text gainedNullText; //已领取奖励空提示
    public Text gainBtnText; //领取按钮文本
    public GameObject gainBtn; //领取按钮
    public Text collectBtnText; //领取按钮文本
    public GameObject collectBtn; //领取按钮
    public ScrollViewPanel missionScrollView; //活跃任务

    public void BindData(DailyActiveViewData viewData)
    {
        //当前等级组
        levelContainer.BindData(viewData.LevelInfo, (item, data) =>
        {
            // The row must carry a SpriteText component or GetComponent returns null and this call
            // throws.
            item.GetComponent<SpriteText>().UpdateIcon(data, true);
        });
        //经验条
        expBar.BindData(viewData.ExpBar);
        //等级福利头
        levelWelfareText.BindText(viewData.LevelTitle);
        //等级福利信息
        infoText.BindText(viewData.Info);
        //排行按钮文本
        rankBtnText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_RANK_BTN".GetLan();
        //可领取奖励标题
        gainInfoText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_CAN_GAIN".GetLan();
        //可领取奖励
        gainAwardList.BindData(viewData.GainAwardList.DataList, (item, data) =>
        {
            item.GetComponent<IconDescPanel>().BindData(data);
        });
        //可领取奖励空提示
        gainNullText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_NO_GAIN".GetLan();
        // The empty hint's visibility comes from the NoGain flag, not from the list's length, so
        // the flag and the list have to agree.
        gainNullText.gameObject.BindActive(viewData.NoGain);
        //已领取奖励标题
        gainedInfoText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_GAINED".GetLan();
        //已领取奖励
        gainedAwardList.BindData(viewData.GainedAwardList.DataList, (item, data) =>
        {
            item.GetComponent<IconDescPanel>().BindData(data);
        });
        //已领取奖励空提示
        gainedNullText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_NO_GAIN".GetLan();
        gainedNullText.gameObject.BindActive(viewData.NoGained);
        //领取按钮文本
        gainBtnText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_GAIN_BTN".GetLan();
        //领取框文本
        collectBtnText.text = "LEGION_LEGIONWELFAREVIEW_ACTIVE_WELFARE_COLLECT_BTN".GetLan();
        //领取按钮
        gainBtn.BindActive(viewData.ShowGain);
        // Both buttons follow the same ShowGain flag: gainBtn through BindActive and collectBtn
        // through BindUnActive.
        collectBtn.BindUnActive(viewData.ShowGain);
        //活跃任务
        missionScrollView.BindData(viewData.ActiveItemList.DataList, (item, itemData) => { item.GetComponent<LegionActiveItem>().BindData(itemData); });
    }
}
