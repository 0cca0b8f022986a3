/*
 * Observable fields for one chapter entry in the campaign list. Init gives each value a default of
 * 0, an empty string or false. The presenter writes these values and LegCampChapterItem binds them
 * to its widgets, while ItemID is read back when the entry is clicked.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MLegionCampaign.View
{
	internal class LegCamChapterItemViewData : ViewData
	{
		protected override void Init()
		{
			this.ItemID = base.NewVal<int>(0);
			this.BgName = base.NewVal<string>(string.Empty);
			this.Name = base.NewVal<string>(string.Empty);
			this.Desc = base.NewVal<string>(string.Empty);
			this.ShowAwardIcon = base.NewVal<bool>(false);
			this.UndoLevel = base.NewVal<string>(string.Empty);
			this.UndoAward = base.NewVal<string>(string.Empty);
		}
		public ObsVal<int> ItemID
		{
			get;
			private set;
		}
		public ObsVal<string> BgName
		{
			get;
			private set;
		}
		public ObsVal<string> Name
		{
			get;
			private set;
		}
		public ObsVal<string> Desc
		{
			get;
			private set;
		}
		public ObsVal<bool> ShowAwardIcon
		{
			get;
			private set;
		}
		public ObsVal<string> UndoLevel
		{
			get;
			private set;
		}
		public ObsVal<string> UndoAward
		{
			get;
			private set;
		}
	}
}
