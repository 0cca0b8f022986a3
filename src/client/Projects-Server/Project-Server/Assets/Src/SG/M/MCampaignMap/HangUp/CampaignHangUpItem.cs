/*
 * Shows one hang-up run entry from a CampaignHangUpDetailViewData. It binds the title and repair
 * text, fills the award and lost-soldier sub-lists, and shows or hides each section from the
 * entry's flags. Until the entry is Finished, the countdown text is visible. Once it is Finished,
 * the detail panel is shown instead.
 */
using UnityEngine;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MCampaignMap.HangUp;

class CampaignHangUpItem : MonoBehaviour
{
    public UnityEngine.UI.Text title;
    public UnityEngine.UI.Text countDownDesc;
    public GameObject detailPanel;
    public UnityEngine.UI.Text awardTitle;
    public UnityEngine.UI.Text diamondDesc;
    public UnityEngine.UI.Text loseTitle;
    public ListPanel awardList;
    public ListPanel loseList;

    public void BindData(CampaignHangUpDetailViewData vd)
    {
        title.BindText(vd.Title);
        countDownDesc.text = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_DETAIL_COUNT_DOWN_DESC");
        awardTitle.text = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_DETAIL_AWARD_TITLE");
        loseTitle.text = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_DETAIL_LOSE_TITLE");
        diamondDesc.BindText(vd.RepairCostDesc);
        // Each award row binds its AwardGrid to one award. The rows come from the DataList nested
        // inside the entry's AwardList.
        awardList.BindData(vd.AwardList.AwardList.DataList, (obj, award) =>obj.GetComponent<AwardGrid>().BindData(award));
        loseList.BindData(vd.SoldierList.DataList, (obj, soldierVD) => obj.GetComponent<ReportLostSoldierItem>().BindData(soldierVD));
        awardTitle.gameObject.BindActive(vd.ShowAward);
        awardList.gameObject.BindActive(vd.ShowAward);
        // The countdown text and the detail panel follow the same Finished flag in opposite
        // directions, so they swap when the run finishes.
        countDownDesc.gameObject.BindUnActive(vd.Finished);
        this.detailPanel.BindActive(vd.Finished);
        diamondDesc.gameObject.BindActive(vd.ShowRepair);
        loseTitle.gameObject.BindActive(vd.ShowLost);
        loseList.gameObject.BindActive(vd.ShowLost);
    }
}
