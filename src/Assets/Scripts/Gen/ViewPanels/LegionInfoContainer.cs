/*
 * Fills the main screen for a legion, split into tabs: general info, member list, donation ranking
 * and pending applicants. BindData binds the tab bar and shows the tab content objects that
 * ContentVisible selects. It then runs one update per tab, each filling its own set of fields, so
 * every tab is refreshed on each call whatever tab is showing. The three list tabs use
 * ScrollViewPanel with a callback that finds the row component on each spawned GameObject and
 * hands it the row view data.
 */
using System;
using System.Collections.Generic;
using FF.Event.Observable;
using FF.Unity;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MLegion.View;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// LegionInfoContainer
/// </summary>
class LegionInfoContainer : MonoBehaviour
{
    /// <summary>
    /// tabContent holds the per-tab content objects driven by ContentVisible; the remaining fields
    /// are grouped in the same order in which the four update methods fill them.
    /// </summary>
    public TabbarPanel tabbar;
    public List<GameObject> tabContent;
    public Text nameInfoText;
    public Text nameText;
    public Text chairManInfoText;
    public Text chairManText;
    public Text rankInfoText;
    public Text rankText;
    public Text levelInfoText;
    public Text levelText;
    public Text memberNumInfoText;
    public Text memberNumText;
    public Text recruitBtnText;
    public Text buildInfoText;
    public Text buildText;
    public Text typeInfoText;
    public Text typeText;
    public Text needInfoText;
    public Text needText;
    public Text noticeInfoText;
    public Text noticeText;
    public Text exitBtnText;
    public Text editBtnText;
    public GameObject editBtn;
    public Text chatBtnText;
    public Text memberRankText;
    public Text memberNameText;
    public Text memberJobText;
    public Text memberLevelText;
    public Text memberPowerText;
    public Text sendMailBtnText;
    public ScrollViewPanel memberScrollView;
    public Text donateRankText;
    public Text donateNameText;
    public Text donateJobText;
    public Text donateLevelText;
    public Text donateText;
    public Text donateInfoText;
    public ScrollViewPanel donateScrollView;
    public Text applicantNameText;
    public Text applicantLevelText;
    public Text applicantPowerText;
    public Text operationText;
    public Text noneText;
    public Text allRejectBtnText;
    public ScrollViewPanel applicantScrollView;
    public void BindData(Assets.Src.SG.M.MLegion.View.LegionInfoContainerViewData viewData) {
        tabbar.BindData(viewData.Tabbar);
        ((IList<GameObject>)tabContent).BindAllActive(viewData.ContentVisible);
        // The four updates write disjoint fields, so their order does not change the result.
        UpdateInfo(viewData);
        UpdateMemberList(viewData);
        UpdateDonateList(viewData);
        UpdateApplicants(viewData);
    }
    
    /// <summary>
    /// Labels come from fixed localization keys, most of them shared with LegionCheckPanel's card,
    /// while the values are bound to the view data.
    /// </summary>
    private void UpdateInfo(LegionInfoContainerViewData viewData) {
        nameInfoText.text = (string)Local.Ins["LEGION_INFO_NAME"];
        nameText.BindText(viewData.Name);
        chairManInfoText.text = (string)Local.Ins["LEGION_INFO_CHAIRMAN"];
        chairManText.BindText(viewData.ChairMan);
        rankInfoText.text = (string)Local.Ins["LEGION_INFO_RANK"];
        rankText.BindText(viewData.Rank);
        levelInfoText.text = (string)Local.Ins["LEGION_INFO_LEVEL"];
        levelText.BindText(viewData.Level);
        memberNumInfoText.text = (string)Local.Ins["LEGION_INFO_MEMBERNUM"];
        memberNumText.BindText(viewData.MemberNum);
        recruitBtnText.text = (string)Local.Ins["LEGION_LEGIONVIEW_RECRUIT_BTN"];
        buildInfoText.text = (string)Local.Ins["LEGION_INFO_BUILD"];
        buildText.BindText(viewData.BuildInfo);
        typeInfoText.text = (string)Local.Ins["LEGION_INFO_JOINTYPE"];
        typeText.BindText(viewData.AcceptType);
        needInfoText.text = (string)Local.Ins["LEGION_INFO_JOINNEED"];
        needText.BindText(viewData.JoinDemand);
        noticeInfoText.text = (string)Local.Ins["LEGION_LEGIONVIEW_NOTICE"];
        noticeText.BindText(viewData.Notice);
        // The exit button label is bound from view data instead of a fixed key, so its wording
        // comes from the view data rather than from the localization table here.
        exitBtnText.BindText(viewData.exitBtnInfo);
        editBtnText.text = (string)Local.Ins["LEGION_LEGIONVIEW_EDIT_BTN"];
        // editBtn is shown or hidden as a whole from ShowEditBtn; the recruit, exit and chat
        // buttons here only get labels.
        editBtn.BindActive(viewData.ShowEditBtn);
        chatBtnText.text = (string)Local.Ins["LEGION_LEGIONVIEW_CHAT_BTN"];
    }
    
    private void UpdateMemberList(LegionInfoContainerViewData viewData) {
        memberRankText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_RANK"];
        memberNameText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_NAME"];
        memberJobText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_JOB"];
        memberLevelText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_LEVEL"];
        memberPowerText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_POWER"];
        sendMailBtnText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_SEND_MAIL"];
        // Each spawned row must have a LegionMemberItem component; GetComponent returns null when
        // it is missing, and the BindData call on it would then throw.
        memberScrollView.BindData(viewData.LegionMemberList.DataList, new Action<GameObject, LegionMemberItemViewData>((item, data) => {
            LegionMemberItem dataItem = item.GetComponent<LegionMemberItem>();
            dataItem.BindData(data);
        }));
    }
    
    private void UpdateDonateList(LegionInfoContainerViewData viewData) {
        // The donation tab reuses the member list's rank, name, job and level header keys and adds
        // its own donate labels.
        donateRankText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_RANK"];
        donateNameText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_NAME"];
        donateJobText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_JOB"];
        donateLevelText.text = (string)Local.Ins["LEGION_LEGIONMEMBERLISTVIEW_LEVEL"];
        donateText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_DONATE"];
        donateInfoText.text = (string)Local.Ins["LEGION_LEGIONLISTVIEW_DONATE_INFO"];
        // Donation rows use the same LegionMemberItem component as the member list, fed from
        // LegionMemberDonateList instead of LegionMemberList.
        donateScrollView.BindData(viewData.LegionMemberDonateList.DataList, new Action<GameObject, LegionMemberItemViewData>((item, data) => {
            LegionMemberItem dataItem = item.GetComponent<LegionMemberItem>();
            dataItem.BindData(data);
        }));
    }
    
    private void UpdateApplicants(LegionInfoContainerViewData viewData) {
        applicantNameText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_NAME"];
        applicantLevelText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_LEVEL"];
        applicantPowerText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_POWER"];
        operationText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_OPERATION"];
        noneText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_NONE"];
        allRejectBtnText.text = (string)Local.Ins["LEGION_LEGIONAPPLICANTTVIEW_ALL_REJECT"];
        // Applicant rows use LegionApplicantItem and come from legionApplicantList.
        applicantScrollView.BindData(viewData.legionApplicantList.DataList, new Action<GameObject, LegionApplicantItemViewData>((item, data) => {
            LegionApplicantItem dataItem = item.GetComponent<LegionApplicantItem>();
            dataItem.BindData(data);
        }));
        // The none text follows HasNoneApplicant and is not derived from the list's length here,
        // so the view data alone decides whether it appears next to the rows.
        noneText.gameObject.BindActive(viewData.HasNoneApplicant);
    }
}
