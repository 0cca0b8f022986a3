/*
 * Observable range and value for a horizontal slider. Update leaves MinValue at its default of 1.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.HSliderbar
{
    internal class HSliderViewData : ViewData
    {
        protected override void Init()
        {
            CurrValue = NewVal(0f);
            MinValue = NewVal(1);
            MaxValue = NewVal(2);
        }

        public ObsVal<float> CurrValue { get; private set; }
        public ObsVal<int> MinValue { get; private set; }
        public ObsVal<int> MaxValue { get; private set; }

        public void Update(int currValue, int maxValue)
        {
            // Max is written first, so a Slider bound to both values already has the new range
            // when the current value arrives.
            MaxValue.Value = maxValue;
            CurrValue.Value = currValue;
        }
    }
}
