/*
 * Binds the open-server rank panel, which has a scrolling day strip and two tabs, rank and
 * specials, each with its own scrolling list. The two select flags drive both the tab markers and
 * which panel is visible, so the markers and panels switch together. The panel also fills a
 * mission area with award items, progress text, three buttons and a progress bar. Last, it links
 * the day strip's scroll position to a value in the view data.
 */
using FF;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using Assets.Src.SG.M.MCommon.Grid;
using UnityEngine;
using UnityEngine.UI;
using Assets.Src.SG.System;

class OSRankPanel : MonoBehaviour
{
    [SerializeField]
    private ScrollViewPanel days;
    [SerializeField]
    private ScrollRect daysScrollRect;
    [SerializeField]
    private SpriteText rankTitle;
    [SerializeField]
    private SpriteText awardImg;
    [SerializeField]
    private Text timeText;
    [SerializeField]
    private Text descText;
    [SerializeField]
    private Text rankTabDesc;
    [SerializeField]
    private Text specialsTabDesc;
    [SerializeField]
    private GameObject rankTabSelectImg;
    [SerializeField]
    private GameObject specialsTabSelectImg;
    [SerializeField]
    private GameObject rankTab;
    [SerializeField]
    private GameObject specialTab;
    [SerializeField]
    private GameObject rankPanel;
    [SerializeField]
    private GameObject specialsPanel;
    [SerializeField]
    private FuncPromptPanel rankTabFPP;
    [SerializeField]
    private FuncPromptPanel specialsTabFPP;
    [SerializeField]
    private ScrollViewPanel rankList;
    [SerializeField]
    private ScrollViewPanel specialsList;
    [SerializeField]
    private ListPanel missAwardList;
    [SerializeField]
    private Text missProgressDesc;
    [SerializeField]
    private Button rewardBtn;
    [SerializeField]
    private Button gotoBtn;
    [SerializeField]
    private Button hasRewardBtn;
    [SerializeField]
    private Text rewardBtnText;
    [SerializeField]
    private Text gotoBtnText;
    [SerializeField]
    private Text hasRewardBtnText;
    [SerializeField]
    private ProgressBarPanel progressBar;
    
    public void BindData(OSRankViewData vd)
    {
        // Each day cell's OSRankDayItem receives one OSRankDayItemVD.
        days.BindData<OSRankDayItemVD>(vd.OSRankDayList.DataList, (obj, rankItemVD) => { obj.GetComponent<OSRankDayItem>().BindData(rankItemVD); });
        rankTitle.BindData(vd.RankTitle, true);
        awardImg.BindData(vd.AwardImgName, true);
        timeText.BindText(vd.RankEndTimeDesc);
        descText.BindText(vd.RankDesc);
        rankTabDesc.BindText(vd.RankTabDesc);
        specialsTabDesc.BindText(vd.SpecialsTabDesc);
        rankTabSelectImg.BindActive(vd.ShowRankSelectImg);
        specialsTabSelectImg.BindActive(vd.ShowSpecialsSelectImg);
        
        // The rank tab carries 0 and the specials tab carries 1 on their event catchers, so the
        // two tabs can be told apart by that value.
        rankTab.GetUIEventCatcher().Data = 0;
        specialTab.GetUIEventCatcher().Data = 1;
        // The panels reuse the tab select flags. With ShowRankSelectImg true and
        // ShowSpecialsSelectImg false, only rankPanel shows, and if both flags were true both
        // panels would show.
        rankPanel.BindActive(vd.ShowRankSelectImg);
        specialsPanel.BindActive(vd.ShowSpecialsSelectImg);
        rankTabFPP.BindFuncPromptType(vd.RankTabFPType);
        // The specials tab prompt gets both a hide-number flag and a type, while the rank tab
        // prompt gets only a type.
        specialsTabFPP.BindFuncPromptHideNum(vd.SpecialTabHideNum);
        specialsTabFPP.BindFuncPromptType(vd.SpecialsTabFPType);
        // Every rank and specials cell prefab must carry an OSRankItem or an OSSpecialsItem,
        // because these lambdas call BindData on the GetComponent result.
        rankList.BindData<OSRankItemVD>(vd.RankList.DataList, (a, b) => { a.GetComponent<OSRankItem>().BindData(b); });
        specialsList.BindData<OSSpecialsItemVD>(vd.SpecialsList.DataList, (a, b) => { a.GetComponent<OSSpecialsItem>().BindData(b); });
        // Mission award cells are bound through ItemGrid.
        missAwardList.BindData<ItemGridViewData>(vd.MissAwardList.DataList, (a, b) => { a.GetComponent<ItemGrid>().BindData(b); });
        missProgressDesc.BindText(vd.MissProgressDesc);
        rewardBtn.BindActive(vd.ShowRewardBtn);
        gotoBtn.BindActive(vd.ShowGoToBtn);
        // gotoBtn and rewardBtn share the panel's view data, while hasRewardBtn is shown or hidden
        // but given no data.
        gotoBtn.GetVisualElement().Data = rewardBtn.GetVisualElement().Data = vd;
        hasRewardBtn.BindActive(vd.ShowHasRewardBtn);
        rewardBtnText.BindText(vd.RewardBtnText);
        gotoBtnText.BindText(vd.GotoBtnText);
        hasRewardBtnText.BindText(vd.HasRewardBtnText);
        progressBar.BindData(vd.ProgressBarVD);
        // Whenever DaysScrollbarValue changes, its new value moves the day strip, where 0 is the
        // left end and 1 is the right end of a horizontal ScrollRect.
        vd.DaysScrollbarValue.OnChanged.AddHandler(
            (v) => daysScrollRect.horizontalNormalizedPosition = v);
    }
}
