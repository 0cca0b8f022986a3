/*
 * Observable state for the goods-use popup: item icon, name, description, quantity slider and
 * number label. Init creates each part, with empty strings for the text values, and the properties
 * are read-only outside this class.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.HSliderbar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MPackages.View
{
    internal class GoodsUsedViewData
        : ViewData
    {
        protected override void Init()
        {
            Icon = NewData<ItemGridViewData>();
            NameInfo = NewVal(string.Empty);
            DescInfo = NewVal(string.Empty);
            // The presenter sets the slider's range and reads its CurrValue as the amount to use.
            NumBar = NewData<HSliderViewData>();
            NumInfo = NewVal(string.Empty);
        }

        public ItemGridViewData Icon
        {
            get;
            private set;
        }

        public ObsVal<string> NameInfo
        {
            get;
            private set;
        }

        public ObsVal<string> DescInfo
        {
            get;
            private set;
        }

        public ObsVal<string> NumInfo
        {
            get;
            private set;
        }

        public HSliderViewData NumBar
        {
            get;
            private set;
        }
    }
}
