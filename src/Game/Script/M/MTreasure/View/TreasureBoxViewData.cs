/*
 * Holds the observable view state for one treasure box slot. Init gives every value its starting
 * state, with Alpha at 1 and every flag false. UpdateBox copies the box's index and passes its
 * award to the award grid. The other values are only set from outside this class.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MTreasure.Domain;
using FF.Common;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MTreasure.View
{
    class TreasureBoxViewData : Core.Framework.ViewData
    {
        public TreasureBoxViewData()
        {
        }

        protected override void Init() {
            Index = NewVal(0);
            Name = NewVal(string.Empty);
            ShowAward = NewVal(false);
            ShowCommonBg = NewVal(false);
            ShowHighBg = NewVal(false);
            ShowAwardTween = NewSignal<bool>();
            Alpha = NewVal(1f);
            AwardGrid = NewData<AwardGridViewData>();
        }

        public ObsVal<int> Index { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<bool> ShowAward { get; private set; }

        public ObsVal<bool> ShowCommonBg { get; private set; }

        public ObsVal<bool> ShowHighBg { get; private set; }

        public ObsSignal<bool> ShowAwardTween { get; private set; }

        public AwardGridViewData AwardGrid { get; private set; }

        public ObsVal<float> Alpha { get; private set; }

        public void UpdateBox(TreasureBox box) {
            Index.Value = box.Index;
            // The grid is updated only when the box has an award. A box cleared with a null award
            // therefore leaves the grid showing its last award until a new one arrives.
            if (FFExtensions.IsNotNull(box.Award)) {
                AwardGrid.Update(box.Award);
            }
        }
    }
}
