/*
 * Holds one tab's starting entry offset and its selection flag, and builds the range title from
 * that offset and the page size.
 */
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGameEntry.View
{
    internal class SelectServerTabViewData : BasicPanelViewData
    {
        public SelectServerTabViewData () {}

        protected override void Init ()
        {
            base.Init();
            MinIndex = this.NewVal(0);
            Selected = this.NewVal(false);
        }

        public ObsVal<int> MinIndex { get; private set; }
        public ObsVal<bool> Selected { get; private set; }

        public void Update(int minIndex, int tabPageNum)
        {
            MinIndex.Value = minIndex;
            // With MinIndex 50 and a page size of 50 the title is "51-100"; the upper number is
            // not capped by the real entry count.
            Title.Value = (minIndex + 1).ToString().Append("-").Append(minIndex + tabPageNum);
        }
    }
}
