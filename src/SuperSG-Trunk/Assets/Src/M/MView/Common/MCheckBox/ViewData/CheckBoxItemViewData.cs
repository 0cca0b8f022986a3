/*
 * Holds one check box entry's state as observables: whether it is selected, its displayed text and
 * a string ID. All three start unselected or empty.
 */
using FF.Event.Observable;

using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.MCheckBox {
    internal class CheckBoxItemViewData : ViewData {
        public ObsVal<bool> Selected { get; private set; }
        public ObsVal<string> Info { get; private set; }
        public ObsVal<string> ID { get; private set; }

        protected override void Init() {
            Selected = this.NewVal<bool>(false);
            Info = this.NewVal<string>(string.Empty);
            ID = this.NewVal<string>(string.Empty);
        }
    }
}
