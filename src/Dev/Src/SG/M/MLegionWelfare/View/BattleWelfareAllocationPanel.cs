/*
 * Sets up the battle welfare allocation panel. It fills the title, the four column headers and the
 * info line with localized text, then passes the member list from the view data to a scroll view.
 * The scroll view creates one row per member and binds that member's data to the row. The title
 * comes from GetLan and the other labels from the Local.Ins indexer.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using UnityEngine.UI;
internal class BattleWelfareAllocationPanel : UnityEngine.MonoBehaviour
{

    public Text titleText;

    public Text rankText;

    public Text nameText;

    public Text jobText;

    public Text operationText;

    public Text infoText;

    public ScrollViewPanel scrollView;

    public void BindData(Assets.Src.SG.M.MLegionWelfare.View.BattleWelfareAllocationViewData viewData)
    {
        titleText.text = CommonExtensions.GetLan("LEGION_BATTLEWELFAREALLOCATIONVIEW_TITLE");
        rankText.text = Local.Ins["LEGION_BATTLEWELFAREALLOCATIONVIEW_LIST_1"];
        nameText.text = Local.Ins["LEGION_BATTLEWELFAREALLOCATIONVIEW_LIST_2"];
        jobText.text = Local.Ins["LEGION_BATTLEWELFAREALLOCATIONVIEW_LIST_3"];
        operationText.text = Local.Ins["LEGION_BATTLEWELFAREALLOCATIONVIEW_LIST_4"];
        infoText.text = Local.Ins["LEGION_BATTLEWELFAREALLOCATIONVIEW_INFO"];
        // Each row the scroll view creates must have a LegionMemberItem component. If it is
        // missing, GetComponent returns null and the BindData call throws.
        scrollView.BindData(viewData.LegionMemberList.DataList, delegate(UnityEngine.GameObject item, LegionMemberItemViewData data)
        {
            item.GetComponent<LegionMemberItem>().BindData(data);
        }
        );
    }
}
