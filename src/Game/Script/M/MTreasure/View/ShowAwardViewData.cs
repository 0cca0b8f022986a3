/*
 * Holds the observable view state for showing a single gained award. Init creates each observable
 * value. Update fills the award grid, the gain text and the index. ShowAward then makes the panel
 * visible and fires the tween signal with that index.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MCommon;
using Assets.Src.SG.M.MCommon.Grid;
using FF.Event.Observable;
namespace Assets.Src.SG.M.MTreasure.View
{
    class ShowAwardViewData : Core.Framework.ViewData
    {
        public ShowAwardViewData()
        {
        }

        protected override void Init() {
            Show = NewVal(false);
            ShowFinish = NewVal(false);
            ShowAwardTween = NewSignal<int>();
            Award = NewData<AwardGridViewData>();
            GainAwardText = NewVal(string.Empty);
            Index = NewVal(0);
            // Starts at 1, and nothing in this class changes it.
            AwardNum = NewVal(1);
        }

        public ObsVal<bool> Show { get; private set; }

        public ObsVal<bool> ShowFinish { get; private set; }

        public ObsSignal<int> ShowAwardTween { get; private set; }

        public AwardGridViewData Award { get; private set; }

        public ObsVal<string> GainAwardText { get; private set; }

        public ObsVal<int> Index { get; private set; }

        public ObsVal<int> AwardNum { get; private set; }

        public void Update(Award award, int index) {
            Award.Update(award);
            var desc = (string)Local.Ins["TREASURE_VIEW_GAIN_AWARD_DESC"];
            // The localized description is formatted with the award's name, an "x" and its count
            // in green text; for an award named Gold with count 5, the inserted text is "Goldx5".
            GainAwardText.Value = FFExtensions.Formatx(desc, (award.Model.Name + "x" + award.Num).FormatGreen());
            Index.Value = index;
        }
        public void ShowAward() {
            Show.Value = true;
            // Show is set before the signal fires, so listeners see the panel as visible when the
            // tween starts.
            ShowAwardTween.Trigger(Index);
        }
    }
}
