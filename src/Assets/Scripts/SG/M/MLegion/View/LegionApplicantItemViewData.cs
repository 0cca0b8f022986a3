/*
 * Holds the observable fields for one legion applicant row: name, level and power as strings that
 * Init starts empty, plus the LegionApplicant the row shows.
 */
using FF.Event;
using FF.Event.Observable;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MLegion.View{
	internal class LegionApplicantItemViewData : ViewData{

		public LegionApplicantItemViewData() {

		}

		protected override void Init() {
			Name = NewVal<string>(string.Empty);
			Level = NewVal<string>(string.Empty);
			Power = NewVal<string>(string.Empty);
		}

		public ObsVal<string> Name{get; private set;}
		public ObsVal<string> Level{get; private set;}
		public ObsVal<string> Power{get; private set;}
		public LegionApplicant Applicant{get; set;}
	}
}
