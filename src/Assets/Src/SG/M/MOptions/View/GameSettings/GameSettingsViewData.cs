/*
 * Holds the observable state for the game-settings panel: a localized title, two localized
 * subtitles, and two item lists, one for game options and one for notice options. Init creates
 * every value and list, so these properties are null until it has run. Callers then fill each list
 * by passing a list of GameSetupType values and a callback that writes one setup type into one
 * item.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MOptions.View.GameSettings
{
	internal class GameSettingsViewData : BasicPanelViewData
	{
		public GameSettingsViewData()
		{
		}

		protected override void Init()
		{
			// base.Init has to run first because Title is created by the base panel data and is
			// only assigned here.
			base.Init();
			this.Title.Value = (string)Core.Common.Local.Ins["GAME_SETTINGS_TITLE"];
			this.GameSubtitleText = this.NewVal((string)Core.Common.Local.Ins["GAME_SETTINGS_SUBTITLE_1"]);
			this.NoticeSubtitleText = this.NewVal((string)Core.Common.Local.Ins["GAME_SETTINGS_SUBTITLE_2"]);
			this.GameSettingsItemList = this.NewData<ListViewData<GameSettingsItemViewData>>();
			this.NoticeSettingsItemList = this.NewData<ListViewData<GameSettingsItemViewData>>();
		}

		public FF.Event.Observable.ObsVal<string> GameSubtitleText { get; private set; }
		public FF.Event.Observable.ObsVal<string> NoticeSubtitleText { get; private set; }
		public ListViewData<GameSettingsItemViewData> GameSettingsItemList { get; private set; }
		public ListViewData<GameSettingsItemViewData> NoticeSettingsItemList { get; private set; }

		/// <summary>
		/// Both update methods take the same callback shape, so one updater can fill either list.
		/// </summary>
		public void UpdateGameSettingsItem(List<GameSetupType> list, global::System.Action<GameSettingsItemViewData, GameSetupType> updateAction)
		{
			this.GameSettingsItemList.RefreshDataList(list, updateAction);
		}

		public void UpdateNoticeSettingsItem(List<GameSetupType> list, global::System.Action<GameSettingsItemViewData, GameSetupType> updateAction)
		{
			this.NoticeSettingsItemList.RefreshDataList(list, updateAction);
		}
	}
}
