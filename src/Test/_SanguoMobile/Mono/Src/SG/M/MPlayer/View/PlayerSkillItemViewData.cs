using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer.Domain;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerSkillItemViewData : ViewData
	{
		/// <summary>
		/// Gets the skill icon.
		/// </summary>
		/// <value>The skill icon.</value>
		public ItemGridViewData Icon {
			get;
			private set;
		}

		/// <summary>
		/// Gets the name info.
		/// </summary>
		/// <value>The name info.</value>
		public ObsVal<string> NameInfo {
			get;
			private set;
		}

		/// <summary>
		/// Gets the detail info.
		/// </summary>
		/// <value>The detail info.</value>
		public ObsVal<string> DetailInfo {
			get;
			private set;
		}
		
		protected override void Init ()
		{
			//item grid
			this.Icon = this.NewData<ItemGridViewData>();
	
			//item data
			NameInfo = this.NewVal<string>(string.Empty);
			DetailInfo = this.NewVal<string>(string.Empty);
		}
	}
}
