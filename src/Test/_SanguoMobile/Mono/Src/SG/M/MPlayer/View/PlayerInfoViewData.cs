/*
 * Holds the observable state that the player information panel binds to. Init sets the localized
 * title, builds a tab bar with three localized tabs, and creates the tab-content, detail, skill,
 * building and peakedness sub-data through NewData. SelectTab keeps the tab bar and the visible
 * content in step by giving both the same index.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MCommon.Grid;

using System.Collections.Generic;
using Assets.Src.SG.M.MBuilding.Domain;
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MRank.Domain;

namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerInfoViewData : BasicPanelViewData
	{
		public TabbarViewData Tabbar {
			get;
			private set;
		}
		
		public TabbarContentViewData ContentVisible {
			get;
			private set;
		}
		
		public PlayerDetailViewData DetailInfo {
			get;
			private set;
		}
		
		public PlayerSkillInfoViewData SkillInfo {
			get;
			private set;
		}
		
		public PlayerBuildingInfoViewData BuildingInfo{
			get;
			private set;
		}
		
		//peakednessData data
		public PlayerPeakednessDataViewData PeakednessDataInfo {
			get;
			private set;
		}

		protected override void Init ()
		{
			base.Init();

			// The localization lookup is cast to string, and this value backs PanelTitle in
			// PlayerInfoView.
			this.Title.Value = (string)Local.Ins["PLAYER_PLAYERINFOVIEW_TITLE"];
			
			//init tab bar
			Tabbar = NewData<TabbarViewData>();
			
			var tabs = new List<string>{
				(string)Local.Ins["PLAYER_PLAYERINFOVIEW_TAB_1"],
				(string)Local.Ins["PLAYER_PLAYERINFOVIEW_TAB_2"],
				(string)Local.Ins["PLAYER_PLAYERINFOVIEW_TAB_3"],
			}; 
			
			// Tabs are added in list order, so a tab's position matches its place in this list.
			foreach(var tab in tabs){
				Tabbar.AddTab(tab, true);
			}
			
			//init content info
			ContentVisible = NewData<TabbarContentViewData>();
			
			//init details
			DetailInfo = NewData<PlayerDetailViewData>();
			
			//init skill
			SkillInfo = NewData<PlayerSkillInfoViewData>();
			
			//init Building
			BuildingInfo = NewData<PlayerBuildingInfoViewData>();
			
			//init PeakednessData 
			PeakednessDataInfo = NewData<PlayerPeakednessDataViewData>();
		}
		
		public void SelectTab(int index)
		{
			// Both are set from one index: for example, SelectTab(2) sets SelectedIndex to 2 and
			// selects content 2, so the highlight and the shown content stay together when changed
			// through here.
			Tabbar.SelectedIndex.Value = index;
			ContentVisible.Select(index);
		}
	}
}
