/*
 * Holds the observable state of the home screen: player info, the resource and chat prompts, the
 * entry queue, currency and power text, the world position and its many button flags, and the
 * mission and activity sections. Init creates every member through NewVal, NewList or NewData with
 * its starting value. The private setters mean nothing outside this class can replace a member
 * afterwards; outside code can only change what a member holds. HomeView binds its panel to this
 * data and writes ShowMore and ShowActivity from its click handlers.
 */
using UnityEngine;
using Assets.Src.Core.Framework;
using FF.Common;
using Assets.Src.Core.Common;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MChat.View;
using Assets.Src.SG.M.MCommon.ScrollView;
using System;
using Assets.Src.SG.M.MCommon.Notice;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MHome.View
{
    class HomeViewData : ViewData
    {
        /// <summary>
        /// Every property is null until this runs, so binding to this object before Init would hit
        /// nulls. ShowCity is the only flag that starts true; every other Show or IsShow flag
        /// starts false, and the plain texts start empty.
        /// </summary>
        protected override void Init()
        {
            PlayerIconName = NewVal(string.Empty);
            PlayerNameInfo = NewVal(string.Empty);
            PlayerLevelInfo = NewVal(string.Empty);
            ExpBar = NewData<ProgressBarViewData>();
            EnergyBar = NewData<ProgressBarViewData>();

            ShowCity = NewVal(true);

            ChatPromptVD = NewData<ChatPromptViewData>();
            NoticePromptVD = NewData<SystemNoticeViewData>();

            ShowMore = NewVal(false);
            ResItemList = NewData<ListViewData<ProgressBarViewData>>();

            EntryQueueVD = NewData<HomeEntryQueueViewData>();
       
            GoldInfo = NewVal(string.Empty);
            // VIPLevelInfo and PowerInfo are observable lists of strings, unlike GoldInfo, which
            // is a single value.
            VIPLevelInfo = NewList<string>();
            PowerInfo = NewList<string>();

            // These captions are looked up by key through CommonExtensions.GetLan once, here. They
            // keep whatever GetLan returned at Init time unless something later assigns a new
            // Value.
            WorldLocXDesc = NewVal(CommonExtensions.GetLan("HOME_WORLD_TOP_PANEL_LOCATION_X"));
            WorldLocYDesc = NewVal(CommonExtensions.GetLan("HOME_WORLD_TOP_PANEL_LOCATION_Y"));
            WorldPosInput = NewVal(Pos.P0);
            WorldArea = NewVal(Area.Create(Pos.P0, 1, 1));

            ShowCityAttackedBtn = NewVal(false);
            ShowCapitalAttackedBtn = NewVal(false);
            ShowAttackBtn = NewVal(false);
            ShowMineBtn = NewVal(false);
            ShowComeBackBtn = NewVal(false);
            ShowStationBtn = NewVal(false);
            ShowCapitalWarBtn = NewVal(false);
            ShowQTBtn = NewVal(false);
            ShowLegionEntry = NewVal(false);
            ShowBeStationBtn = NewVal(false);
            IsShowNewBuildableBuilding = NewVal(false);
            IsShowAssisterBtn = NewVal(false);

            WorldQTTimeText = NewVal(String.Empty);
            WorldStationText = NewVal(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_STATION_BTN"));
            CapitalWarText = NewVal(CommonExtensions.GetLan("HOME_WORLD_CAPITAL_WAR_INFO"));

            ShowMission = NewVal(false);
            ShowMissionEffect = NewVal(false);
			MissionName = NewVal (String.Empty);
			MissionCon = NewVal (String.Empty);

			ShowActivity = NewVal(false);
			ActivityListV = NewData<ListViewData<HomeActivityViewData>>();
			ActivityListH = NewData<ListViewData<HomeActivityViewData>>();

            ShowCapitalWarApplyBtn = NewVal(false);
            ShowCapitalWarReadyBtn = NewVal(false);
        }

        public ObsVal<string> PlayerIconName { get; private set;}
        public ObsVal<string> PlayerNameInfo { get;private set;}
        public ObsVal<string> PlayerLevelInfo { get;private set;}
        public ProgressBarViewData ExpBar { get;private set;}
        public ProgressBarViewData EnergyBar { get;private set;}

        public ObsVal<bool> ShowCity{get;private set;}

		public ObsVal<bool> ShowLegionEntry{get;private set;}

        #region mission
        public ObsVal<bool> ShowMission{get;private set;}    
		public ObsVal<string> MissionName{get;private set;}
		public ObsVal<string> MissionCon{get;private set;}
        public ObsVal<bool> ShowMissionEffect{get;private set;}    
        #endregion

        #region res
        /// <summary>
        /// HomeView sets this to true when MoreEntry is clicked and to false when ReduceEntry is
        /// clicked.
        /// </summary>
        public ObsVal<bool> ShowMore{get;private set;}    
        /// <summary>
        /// ChatPromptPanel.BindData takes this type and reads its ShowUnreadNum, UnreadNumStr and
        /// PromptContent.
        /// </summary>
        public ChatPromptViewData ChatPromptVD { get;private set;}
        public SystemNoticeViewData NoticePromptVD{ get;private set;}
        /// <summary>
        /// Each resource row reuses ProgressBarViewData, the same item type used by ExpBar and
        /// EnergyBar.
        /// </summary>
        public ListViewData<ProgressBarViewData> ResItemList { get;private set;}
        #endregion

        public HomeEntryQueueViewData EntryQueueVD {get;private set;}
      
        #region jewel
        public ObsVal<string> GoldInfo {get;private set;}
        public ObsList<string> VIPLevelInfo {get;private set;}
        public ObsList<string> PowerInfo {get;private set;}
        #endregion
       
        #region world

        public ObsVal<string> WorldLocXDesc { get;private set;}
        public ObsVal<string> WorldLocYDesc { get;private set;}
        public ObsVal<Pos> WorldPosInput { get;private set;}
        public ObsVal<Area> WorldArea { get;private set;}
        public ObsVal<bool> ShowCityAttackedBtn { get;private set;}
        public ObsVal<bool> ShowCapitalAttackedBtn { get;private set;}
        public ObsVal<bool> ShowQTBtn { get;private set;}
        public ObsVal<bool> ShowAttackBtn { get;private set;}
        public ObsVal<bool> ShowMineBtn { get;private set;}
        public ObsVal<bool> ShowComeBackBtn {get;private set;}
        public ObsVal<bool> ShowStationBtn {get;private set;}
        public ObsVal<bool> ShowCapitalWarBtn {get;private set;}
        public ObsVal<bool> ShowBeStationBtn{get;private set;}
        public ObsVal<bool> IsShowNewBuildableBuilding { get;private set;}
        public ObsVal<bool> IsShowAssisterBtn { get;private set;}
        public ObsVal<String> WorldQTTimeText { get;private set;}
        public ObsVal<String> WorldStationText { get;private set;}
        public ObsVal<String> CapitalWarText{ get;private set;}
        #endregion

		#region activity

		/// <summary>
		/// HomeView sets this to true on OpenActBtn and to false on CloseActBtn.
		/// </summary>
		public ObsVal<bool> ShowActivity {get;private set;}
		/// <summary>
		/// These are two lists of the same item type, each created by its own NewData call in Init,
		/// so filling one does not fill the other.
		/// </summary>
		public ListViewData<HomeActivityViewData> ActivityListV {get;private set;}
		public ListViewData<HomeActivityViewData> ActivityListH {get;private set;}

		#endregion
	
        public ObsVal<bool> ShowCapitalWarApplyBtn {get;private set;}
        public ObsVal<bool> ShowCapitalWarReadyBtn {get;private set;}
    }
}
