using System;
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerPeakednessDataViewData : ViewData
	{
		public PlayerPeakednessDataViewData ()
		{
		}

		protected override void Init ()
		{
			TitleDataText = NewVal<string>((string)Local.Ins["PLAYER_PEAKEDNESS_DATA_TITLE_2"]);
			
			TitleInRankText = NewVal<string>((string)Local.Ins["PLAYER_PEAKEDNESS_DATA_TITLE_3"]);
			
			PeakednessDataItemList = NewData<ListViewData<PlayerPeakednessDataItemVD>>();
		}
		
		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
		public ObsVal<string> TitleDataText{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the title in rank.
		/// </summary>
		/// <value>The title in rank.</value>
		public ObsVal<string> TitleInRankText{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the peakedness data item list.
		/// </summary>
		/// <value>The peakedness data item list.</value>
		public ListViewData<PlayerPeakednessDataItemVD> PeakednessDataItemList{
			get;
			private set;
		}
		
		public void UpdatePlayerPeakednessData (IList<PeakednessDataRank> list,Action<PlayerPeakednessDataItemVD, PeakednessDataRank> updateAction)
		{
			PeakednessDataItemList.RefreshDataList(list, updateAction);
		}
	}
}
