/*
 * Holds the pop-up's description as one observable string, empty until a view assigns it.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Desc
{
    class CommonDescViewData : ViewData
    {
        public CommonDescViewData() : base()
        {
        }

        protected override void Init()
        {
            Desc = this.NewVal(string.Empty);
        }

        public ObsVal<string> Desc
        {
            get;
            private set;
        }
    }
}
