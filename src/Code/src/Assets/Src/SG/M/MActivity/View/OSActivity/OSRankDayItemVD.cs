/*
 * Holds the observable state of one day entry in a rank view: whether it is selected, an image
 * name, the day object and a prompt type.
 */
namespace Assets.Src.SG.M.MActivity.View.OSActivity {

	using FF.Event.Observable;
	using Assets.Src.Core.Framework;
	using Assets.Src.SG.M.MActivity.Domain.OSActivity;

	internal class OSRankDayItemVD : ViewData {
		public OSRankDayItemVD() : base() {}

		/// <summary>
		/// Each value starts empty: false, an empty string, no day and FuncPromptType.NULL. The
		/// setters are private, so only this class can replace them.
		/// </summary>
		protected override void Init() {
			this.Selected = this.NewVal<bool>(false);
			this.DayImgName = this.NewVal<string>(string.Empty);
			this.RankDay = this.NewVal<OSRankDay>(null);
			this.FPType = this.NewVal<FuncPromptType>(FuncPromptType.NULL);
		}

		public ObsVal<bool> Selected { get; private set; }

		public ObsVal<string> DayImgName { get; private set; }

		public ObsVal<OSRankDay> RankDay { get; private set; }

		public ObsVal<FuncPromptType> FPType { get; private set; }
	}
}
