/*
 * Pairs an award grid entry with a selection flag, starting unselected, for the choose-one reward
 * list.
 */
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MActivity.View.OSActivity
{
    class OSActivityDetailAwardVD : Core.Framework.ViewData
    {
        protected override void Init()
        {
            Selected = NewVal(false);
            Award = NewData<AwardGridViewData>();
        }

        public ObsVal<bool> Selected { get; private set; }
        public AwardGridViewData Award { get; private set; }
    }
}
