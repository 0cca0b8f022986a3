/*
 * Observable fields for the tech detail popup, added on top of the item grid data. Init calls the
 * base first, then creates the text values as empty strings along with the action result data,
 * which AcademeTechInfoPresenter fills.
 */
using Assets.Src.SG.M.MCommon.Demand;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademeTechInfoViewData:ItemGridViewData
    {
        protected override void Init()
        {
            base.Init();
            Name = NewVal<string>(string.Empty);
            TimeDesc = NewVal<string>(string.Empty);
            EffectDesc = NewVal<string>(string.Empty);
            ActionResultVD = NewData<ActionResultViewData>();
        }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> TimeDesc { get; private set; }

        public ObsVal<string> EffectDesc { get; private set; }

        public ActionResultViewData ActionResultVD { get; private set; }
    }
}
