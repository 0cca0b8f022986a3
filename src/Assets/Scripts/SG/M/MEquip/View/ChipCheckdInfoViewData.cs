/*
 * Holds the observable state the chip info panel binds to: a count text, a description, the chip's
 * grid item and three button-visibility flags. Init creates every value.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MEquip.Domain;

namespace Assets.Src.SG.M.MEquip.View
{
    class ChipCheckdInfoViewData : ViewData {

        protected override void Init() {
            Num = NewVal<string>(string.Empty);
            Desc = NewVal<string>(string.Empty);
            Chip = NewData<AwardGridViewData>();
            // By default the decompose button is shown and the compose and gain buttons are hidden
            // until something sets these flags.
            ShowComposeBtn = NewVal<bool>(false);
            ShowGainBtn = NewVal<bool>(false);
            ShowDecomposeBtn = NewVal<bool>(true);
        }

        public ObsVal<string> Num { get; private set; }
        public ObsVal<string> Desc { get; private set; }
        public AwardGridViewData Chip { get; private set; }
        public ObsVal<bool> ShowDecomposeBtn { get; private set; }
        public ObsVal<bool> ShowComposeBtn { get; private set; }
        public ObsVal<bool> ShowGainBtn { get; private set; }
    }
}
