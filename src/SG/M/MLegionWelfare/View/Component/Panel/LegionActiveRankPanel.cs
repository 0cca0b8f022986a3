/*
 * Legion daily-activity ranking popup: localized title, explanation and four column headers above
 * a scroll list with one LegionMemberItem per member.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using Assets.Src.SG.M.MLegionWelfare.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 军团-福利-每日活跃 活跃排行弹窗
/// </summary>
class LegionActiveRankPanel : MonoBehaviour
{
    public Text titleText; //标题
    public Text infoText; //排名说明文本
    public Text rankText;//排名头
    public Text nameText;//名称头
    public Text jobText;//职务头
    public Text dailyActiveText;//活跃度头
    public ScrollViewPanel scrollView;//内容

    public void BindData(LegionActiveRankViewData viewData)
    {
        //标题
        titleText.text = "LEGION_ACTIVERANKVIEW_TITLE".GetLan();
        //排名说明文本
        infoText.text = (string)Local.Ins["LEGION_ACTIVERANKVIEW_INFO"];
        //头部信息
        rankText.text = (string)Local.Ins["LEGION_ACTIVERANKVIEW_LIST_1"];
        // Header keys LIST_1 to LIST_4 map in order to the rank, name, job and activity columns.
        nameText.text = (string)Local.Ins["LEGION_ACTIVERANKVIEW_LIST_2"];
        jobText.text = (string)Local.Ins["LEGION_ACTIVERANKVIEW_LIST_3"];
        dailyActiveText.text = (string)Local.Ins["LEGION_ACTIVERANKVIEW_LIST_4"];
        //成员列表
        scrollView.BindData(viewData.LegionMemberList.DataList, (item, data) => { item.GetComponent<LegionMemberItem>().BindData(data); });
    }
}
