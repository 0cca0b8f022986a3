using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ScrollView;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerSkillInfoViewData : ViewData
	{
		/// <summary>
		/// Gets the skillcard grid.
		/// </summary>
		/// <value>The skillcard grid.</value>
		public ListViewData<PlayerSkillItemViewData> SkillItemList {
			get;
			private set;
		}

		#region	skill common information
		/// <summary>
		/// Gets the reset coin.
		/// </summary>
		/// <value>The reset coin.</value>
		public ObsVal<string> ResetSkillCoin {
			get;
			private set;
		}

		/// <summary>
		/// Gets the skill book.
		/// </summary>
		/// <value>The skill book.</value>
		public ObsVal<string> SkillBookNumDesc {
			get;
			private set;
		}
		#endregion
		
		protected override void Init ()
		{
			//init the skillcard grid
			SkillItemList = NewData<ListViewData<PlayerSkillItemViewData>> ();

			//init the reset coin
			ResetSkillCoin = NewVal<string>(string.Empty);

			//init the skill book
			SkillBookNumDesc = NewVal<string>(string.Empty);
		}
		
	}
}
