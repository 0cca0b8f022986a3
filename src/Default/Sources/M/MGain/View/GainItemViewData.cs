/*
 * View data for one gain row. It holds an item grid, a description, a cooldown progress bar and a
 * Used flag. Used defaults to false, which hides the bar.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGain.View {
    class GainItemViewData : ViewData {
        protected override void Init() {
            Icon = NewData<ItemGridViewData>();
            Desc = NewVal("");
            CDBar = NewData<ProgressBarViewData>();
            Used = NewVal(false);
        }

        public ItemGridViewData Icon { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public ProgressBarViewData CDBar { get; private set; }
        public ObsVal<bool> Used { get; private set; }
    }
}
