using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MRank.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerPeakednessDataItemVD : ViewData
	{
		public PlayerPeakednessDataItemVD ()
		{
		}
		
		protected override void Init ()
		{
			//item title
			TitleText =  NewVal<string>(string.Empty);
			
			//the player rank
			RankText = NewVal<string>(string.Empty);
			
			//progressBar data
			PBarViewData = NewData<ProgressBarViewData>();
			
			//the record data
			PeakednessDataRank = NewVal<PeakednessDataRank>(null);
		}
		
		/// <summary>
		/// Gets the title text.
		/// </summary>
		/// <value>The title text.</value>
		public ObsVal<string> TitleText{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the rank.
		/// </summary>
		/// <value>The rank.</value>
		public ObsVal<string> RankText{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the P bar view data.
		/// </summary>
		/// <value>The P bar view data.</value>
		public ProgressBarViewData PBarViewData{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the peakedness data rank.
		/// </summary>
		/// <value>The peakedness data rank.</value>
		public ObsVal<PeakednessDataRank> PeakednessDataRank{
			get;
			private set;
		}
		
		public void UpdatePeakednessData(PeakednessDataRank data)
		{
			PeakednessDataRank.Value = data;
			
			TitleText.Value = data.Title;
			
			RankText.Value = data.Rank == 0 ? Local.Ins["PLAYER_PEAKEDNESS_DATA_NOT_IN_RANK"].Value : data.Rank.ToString();
			
			var process = (float)data.OwnNum;
			{
				process = process/(float)data.TopNum;
				
				PBarViewData.Update(process, data.OwnNum.Format_resource() +"/"+data.TopNum.Format_resource());
			}
		}
	}
}
