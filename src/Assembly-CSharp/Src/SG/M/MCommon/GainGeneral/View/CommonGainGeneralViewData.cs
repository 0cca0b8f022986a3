/*
 * View data for the gain-general popup: the award being shown and the soul-conversion text. Init
 * creates both properties and starts SoulDesc as an empty string; other classes can only read
 * them.
 */
using Assets.Src.SG.M.MTreasure.View;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.GainGeneral.View
{
    using Assets.Src.Core.Framework;

    internal class CommonGainGeneralViewData : ViewData
    {
        public ShowAwardViewData ShowAward
        {
            get;
            private set;
        }
        public ObsVal<string> SoulDesc { get; private set; }
        public CommonGainGeneralViewData()
        {
        }
        protected override void Init()
        {
            ShowAward = NewData<ShowAwardViewData>();
            SoulDesc = NewVal(string.Empty);   
        }
    }
}
