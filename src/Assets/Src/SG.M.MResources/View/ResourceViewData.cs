/*
 * Observable display values for one resource; Init starts each of them empty or at zero.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MResources.Domain;
namespace Assets.Src.SG.M.MResources {
	using Core.Framework;
	internal class ResourceViewData : ViewData {
		protected override void Init() {
			Name = NewVal(string.Empty);
			Number = NewVal(0L);
			MaxNumber = NewVal(0L);
			NumberStr = NewVal(string.Empty);
			MaxNumberStr = NewVal(string.Empty);
			NumberAndMaxNumberStr = NewVal(string.Empty);
		}

		public ObsVal<string> Name { get; private set; }
		public ObsVal<long> Number { get; private set; }
		public ObsVal<long> MaxNumber { get; private set; }
		public ObsVal<string> NumberStr { get; private set; }
		public ObsVal<string> MaxNumberStr { get; private set; }
		public ObsVal<string> NumberAndMaxNumberStr { get; private set; }

		/// <summary>
		/// Copies a snapshot of the resource without subscribing to it, so it must be called again
		/// after each change to keep the bound UI in step.
		/// </summary>
		public void Update(Resource res) {
			Name.Value = res.Name;
			Number.Value = res.Number;
			MaxNumber.Value = res.MaxNumber;
			NumberStr.Value = res.Number.ToString();
			MaxNumberStr.Value = res.MaxNumber.ToString();
			NumberAndMaxNumberStr.Value = res.NumberAndMaxNumberStr;
		}
	}
}
