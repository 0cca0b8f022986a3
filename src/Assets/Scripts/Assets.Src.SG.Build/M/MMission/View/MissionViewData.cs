/*
 * Binds mission data to Unity UI and holds the observable state behind it. Each MonoBehaviour
 * container's BindData ties texts, buttons and progress bars to observables. Its scroll or list
 * panel gets a per-row callback that finds the row's component and calls that row's BindData.
 * Buttons receive their view data as element Data, which MissionView's click handlers read back.
 * WeeklyMissionContainerViewData works out its give-up and refresh flags from the mission list and
 * its star text from the mission pack. MissionViewData builds the four tabs and creates one data
 * object per container. Each view data's Init creates the observables that its getters later
 * return.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Domain;
using FF.Event.Observable;
using System;
using Assets.Src.SG.M.MCommon.StarList;
using UnityEngine;
using FF.Event;
using UnityEngine.UI;
using Assets.Src.SG.Server.Enum;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MMission.View;
using Assets.Src.SG.System.Visual;

/// <summary>
/// 成就奖励内容
/// </summary>
internal class AchAwardMissionItem : MonoBehaviour
{
	public Text descText;
	public ListPanel listPanel;
	public Button rewardBtn;
	public Text rewardBtnText;

	/// <summary>
	/// The reward button is clickable only while IsFinish is true, and the same view data is
	/// attached to it so a click handler can tell which reward was pressed.
	/// </summary>
	public void BindData( Assets.Src.SG.M.MMission.View.AchAwardMissionItemViewData vd )
	{
		descText.BindText(vd.AwardDesc);
		rewardBtnText.BindText(vd.RewardBtnText);

		listPanel.BindData<AwardGridViewData>(vd.AwardVDList.DataList, UpdateAward);
        rewardBtn.BindInteractable(vd.IsFinish);
        rewardBtn.GetVisualElement().Data = (vd);
	}

	/// <summary>
	/// Called by the list panel once for each award row it fills.
	/// </summary>
	private void UpdateAward(GameObject obj, AwardGridViewData vd)
	{
		obj.GetComponent<AwardGrid>().BindData(vd);
	}
}
/// <summary>
/// 成就奖励描述页面
/// </summary>
internal class AchAwardMissionPanel : MonoBehaviour 
{
    public Text title;
    public ScrollViewPanel scrollViewPanel;
    public Text desc;

    /// <summary>
    /// Binds the header texts and lets the scroll view create one AchAwardMissionItem row per entry
    /// in the list.
    /// </summary>
    public void BindData(Assets.Src.SG.M.MMission.View.AchAwardMissionViewData vd)
    {
        title.BindText(vd.Title);
        desc.BindText(vd.Desc);
        scrollViewPanel.BindData<Assets.Src.SG.M.MMission.View.AchAwardMissionItemViewData>(vd.AchAwardMissionList.DataList, UpdateMissionItem);
    }

    private void UpdateMissionItem(GameObject obj, Assets.Src.SG.M.MMission.View.AchAwardMissionItemViewData vd)
    {
        obj.GetComponent<AchAwardMissionItem>().BindData(vd);
    }

}

internal class AchievementMissionContainer : MonoBehaviour
{
    public TabbarPanel tabbar;
    public List<GameObject> tabContent;
    public Text myRankText;
    public ProgressBarPanel pBarPanel;
    public ScrollViewPanel scrollViewPanel; 
    public Text achievementAwardBtnText;
    public Text achievementRankBtnText;

    /// <summary>
    /// The content objects follow ContentVisible so only the selected tab's content shows. Prompt
    /// types come from a comma-separated localized string parsed into FuncPromptType values.
    /// </summary>
    public void BindData(Assets.Src.SG.M.MMission.View.AchievementMissionContainerVD vd)
    {
        tabbar.BindData(vd.Tabbar);
        tabContent.BindAllActive(vd.ContentVisible);
        tabbar.UpdatePromptTypeList("MISSION_ACHIEVEMENT_VIEW_FUNC_TYPE_LIST".GetLan().ToEnums<FuncPromptType>(','), null);
        scrollViewPanel.BindData<Assets.Src.SG.M.MMission.View.AchievementMissionItemVD>(vd.AchievementMissionList.DataList, UpdateMissionItem);
        myRankText.BindText(vd.MyRank );
        pBarPanel.BindData(vd.pBarViewData);
        achievementAwardBtnText.BindText(vd.AchievementAwardBtnText);
        achievementRankBtnText.BindText(vd.AchievementRankBtnText);
    }
    
    private void UpdateMissionItem(GameObject obj, Assets.Src.SG.M.MMission.View.AchievementMissionItemVD vd)
    {
        obj.GetComponent<AchievementMissionItem>().BindData(vd);
    }
}
/// <summary>
/// 成就任务
/// </summary>
internal class AchievementMissionItem : MonoBehaviour 
{
    public Image icon;
    public Text nameText;
    public Text descText;
    public Text progressText;
    public GameObject progressTextObj;
    public GameObject pBarPanelObj;
    public ProgressBarPanel pBarPanel;
    public Button tipBtn;
    public Button rewardBtn;
    public Text rewardBtnText;

    /// <summary>
    /// The progress text object shows only when the mission is finished, and the progress bar only
    /// when it is accepted. The tip and reward buttons both carry this item's data for the click
    /// handlers.
    /// </summary>
    public void BindData(Assets.Src.SG.M.MMission.View.AchievementMissionItemVD vd)
    {
        icon.BindSpriteName(vd.IconName);
        nameText.BindText(vd.MissionName);
        descText.BindText(vd.MissionDesc);
        progressText.BindText(vd.MissionProgress);
        rewardBtnText.BindText(vd.RewardBtnText);
        pBarPanel.BindData(vd.PBarViewData);
        progressTextObj.BindActive(vd.IsFinish);
        pBarPanelObj.BindActive(vd.IsAccepted);
        rewardBtn.BindInteractable(vd.IsFinish);
        tipBtn.GetVisualElement().Data = (vd);
        rewardBtn.GetVisualElement().Data = (vd);
    }
}

internal class DailyMissionContainer : MonoBehaviour
{
    public ProgressBarPanel pBarPanel;
    public Text title;
    public Text dailyDescText;
    public ScrollViewPanel scrollViewPanel;
    public Button rewardBtn;
    public Button tipBtn;
    public Text rewardBtnText;

    /// <summary>
    /// The tip and reward buttons carry DailyProgress, not the container data, so their handlers
    /// act on the daily activity progress rather than on a single daily mission.
    /// </summary>
    public void BindData(Assets.Src.SG.M.MMission.View.DailyMissionContainerVD vd)
    {
        title.BindText(vd.DailyProgress.Title);
        dailyDescText.BindText(vd.DailyProgress.ActiveDesc);
        rewardBtnText.BindText(vd.RewardBtnText);
        pBarPanel.BindData(vd.DailyProgress.PBarViewData);
        rewardBtn.BindInteractable(vd.DailyProgress.CanReward);
        scrollViewPanel.BindData<Assets.Src.SG.M.MMission.View.DailyMissionItemViewData>(vd.DailyMissionList.DataList, UpdateDailyMission);
        tipBtn.GetVisualElement().Data = (vd.DailyProgress);
        rewardBtn.GetVisualElement().Data = (vd.DailyProgress);
    }


    /// <summary>
    /// Called by the scroll view for each daily mission row.
    /// </summary>
    private void UpdateDailyMission(GameObject obj, Assets.Src.SG.M.MMission.View.DailyMissionItemViewData vd)
    {
        obj.GetComponent<DailyMissionItem>().BindData(vd);
    }   
}

namespace Assets.Src.SG.M.MMission.View
{
    /// <summary>
    /// State for the weekly tab: the mission list, star display, give-up and refresh availability,
    /// costs and texts.
    /// </summary>
    internal class WeeklyMissionContainerViewData : ViewData
    {
        public WeeklyMissionContainerViewData()
        {
        }

        public ListViewData<WeeklyMissionItemViewData> WeeklyMissionList { get; private set; }
        public StarListViewData StarListVd { get; private set; }
        public ObsVal<string> MissionFinishStarDesc { get; private set; }
        public ObsVal<string> AcceptMissionDesc { get; private set; }
        public ObsVal<string> RefreshMissionDesc { get; private set; }
        public ObsVal<bool> CanGiveUp { get; private set; }
        public ObsVal<bool> CanRefresh { get; private set; }
        public ObsVal<int> AcceptMissionItemID { get; private set; }
        public ObsVal<int> MissionPackItemID { get; private set; }
        public ObsVal<string> RefreshCost { get; private set; }
        public ObsVal<string> GiveUpBtnText { get; private set; }
        public ObsVal<string> RefreshBtnText { get; private set; }

        public ObsVal<int> CurrStar { get; private set; }

        /// <summary>
        /// The defaults describe a state with no accepted mission: give-up off and refresh on. The
        /// texts are read from localization once, here.
        /// </summary>
        protected override void Init()
        {
            WeeklyMissionList = NewData<ListViewData<WeeklyMissionItemViewData>>();
            StarListVd = NewData<StarListViewData>();
            MissionFinishStarDesc = NewVal<string>("MISSION_FINISH_STAR_DESC".GetLan());
            CanGiveUp = NewVal(false);
            CanRefresh = NewVal(true);
            AcceptMissionItemID = NewVal(0);
            MissionPackItemID = NewVal(0);
            AcceptMissionDesc = NewVal(string.Empty);
            RefreshMissionDesc = NewVal(string.Empty);
            RefreshCost = NewVal(string.Empty);
            GiveUpBtnText = NewVal("MISSION_GIVE_UP_BTN_TEXT".GetLan());
            RefreshBtnText = NewVal("MISSION_REFRESH_BTN_TEXT".GetLan());
            CurrStar = NewVal(0);
        }

        /// <summary>
        /// The flags are reset first and then set by the first accepted mission; the loop stops
        /// there. For example, with three missions where the second is accepted, CanGiveUp becomes
        /// true, CanRefresh false, and AcceptMissionItemID the second mission's ItemID. With none
        /// accepted, or an empty list, the flags stay at their defaults and AcceptMissionItemID
        /// keeps its previous value.
        /// </summary>
        public void UpdateWeeklyMission(IList<Mission> list, Action<WeeklyMissionItemViewData, Mission> updateAction)
        {
            CanGiveUp.Value = false;
            CanRefresh.Value = true;

            foreach (Mission mission in list)
            {
                if (mission.IsAccepted)
                {
                    CanGiveUp.Value = true;
                    CanRefresh.Value = false;
                    AcceptMissionItemID.Value = mission.ItemID;
                    break;
                }
            }

            // The list rows are refreshed after the flags, with updateAction filling each row from
            // its mission.
            WeeklyMissionList.RefreshDataList(list, updateAction);
        }

        /// <summary>
        /// The pack's highest star drives the star display and the refresh text, and its refresh
        /// cost is shown as a plain number string.
        /// </summary>
        public void UpdateWeeklyMissionPack(MissionPack pack)
        {
            MissionPackItemID.Value = pack.ItemID;
            UpdateStar(pack.GetMaxStar());
            RefreshCost.Value = pack.CountRefreshCost().ToString();
        }

        /// <summary>
        /// The star list is sized and filled to the current star. The text shows the next star
        /// level capped at the weekly maximum: with CurrStar 2 and a maximum of 5 it shows 3, and
        /// with CurrStar 5 it shows 5.
        /// </summary>
        private void UpdateStar(int star)
        {
            CurrStar.Value = star;

            StarListVd.Init(CurrStar, false);
            StarListVd.SetStarCount(CurrStar);

            // The local config value must be a boxed int, or the cast throws.
            int wekklyMaxStar = (int) Local.Ins["MISSION_WEEKLY_MAX_STAR"];

            RefreshMissionDesc.Value = "MISSION_REFRESH_MISSION_DESC".GetLan().Formatx(CurrStar + 1 < wekklyMaxStar ? CurrStar + 1 : wekklyMaxStar);
        }
    }


    /// <summary>
    /// Adds a star rating and an immediate-finish cost to the common mission row data.
    /// </summary>
    internal class WeeklyMissionItemViewData : MissionItemViewData
    {
        public WeeklyMissionItemViewData()
        {
        }

        public StarListViewData StarListVd { get; private set; }
        public ObsVal<int> Star { get; private set; }
        public ObsVal<string> FinishCost { get; private set; }

        protected override void Init()
        {
            // Runs the base Init first so the inherited mission fields exist before this subclass
            // adds its own.
            base.Init();
            StarListVd = NewData<StarListViewData>();
            StarListVd.Init((int) Local.Ins["MISSION_STAR_MAX_NUM"], false);

            Star = NewVal(0);
            StarListVd.Init(10, false);
            // The star icons use the gold quality's sprite name in lower case.
            StarListVd.SetStarIconName("star_" + Quality.GOLD.GetName().ToLower());
            FinishCost = NewVal(string.Empty);
        }

        /// <summary>
        /// The mission's Model must be a WeeklyMissionModel, or the cast throws. The finish cost is
        /// the expected value of the COST_DEMAND_GE demand in the given result.
        /// </summary>
        public void UpdateDailyMissionData(Mission mission, ActionResult result)
        {
            UpdateMissionData(mission);
            var weeklyMission = (WeeklyMissionModel) mission.Model;
            Star.Value = weeklyMission.Star;
            StarListVd.SetStarCount(weeklyMission.Star);
            FinishCost.Value = result.GetDemandResult(SGDemandType.COST_DEMAND_GE).ExpectValue.ToString();
        }
    }

    /// <summary>
    /// Root data for the mission panel: the title, the tab bar and one data object for each of the
    /// four tab containers.
    /// </summary>
    internal class MissionViewData : BasicTabbarPanelViewData
    {
        public MissionViewData()
        {
        }

        public MainMissionContainerViewData MainMission { get; private set; }
        public DailyMissionContainerVD DailyMission { get; private set; }
        public WeeklyMissionContainerViewData WeeklyMission { get; private set; }
        public AchievementMissionContainerVD AchievementMission { get; private set; }

        protected override void Init()
        {
            base.Init();

            // The title and tab titles come from localization, and the tabs are added in key
            // order, so tab index 0 holds MISSION_TAB_1's text.
            Title.Value = (string) Local.Ins["MISSION_TITLE"];

            foreach (string tabTitle in new List<string>
                                            {
                                                (string) Local.Ins["MISSION_TAB_1"],
                                                (string) Local.Ins["MISSION_TAB_2"],
                                                (string) Local.Ins["MISSION_TAB_3"],
                                                (string) Local.Ins["MISSION_TAB_4"]
                                            })
            {
                Tabbar.AddTab(tabTitle);
            }

            // Each container gets its data object through NewData, so the container views can bind
            // to these properties.
            MainMission = NewData<MainMissionContainerViewData>();
            WeeklyMission = NewData<WeeklyMissionContainerViewData>();
            DailyMission = NewData<DailyMissionContainerVD>();
            AchievementMission = NewData<AchievementMissionContainerVD>();
        }
    }
}
