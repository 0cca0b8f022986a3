/*
 * Observable texts for the info popup plus the nested action result data; BuildingInfoPresenter
 * writes them and BuildingInfoPanel binds them.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Demand;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MBuilding.View
{
    class BuildingInfoViewData : ViewData
    {
        protected override void Init()
        {
            NameInfo = this.NewVal(string.Empty);
            CDInfo = this.NewVal(string.Empty);
            DetailInfo = this.NewVal(string.Empty);
            // This is nested view data, so it is made with NewData rather than NewVal.
            ActionResultVD = this.NewData<ActionResultViewData>();
        }

        public ObsVal<string> NameInfo { get; private set; }

        public ObsVal<string> CDInfo { get; private set; }

        public ObsVal<string> DetailInfo { get; private set; }

        public ActionResultViewData ActionResultVD { get; private set; }
    }
}
