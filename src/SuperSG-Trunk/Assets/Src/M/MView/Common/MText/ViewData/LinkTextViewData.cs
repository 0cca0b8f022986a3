/*
 * Holds a clickable text's displayed string and a separate string key as observables, both
 * starting empty.
 */
using FF.Event.Observable;

using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.MText {
    class LinkTextViewData : ViewData {
        public ObsVal<string> Text { get; private set; }

        public ObsVal<string> Key { get; private set; }

        protected override void Init() {
            Text = this.NewVal<string>(string.Empty);
            Key = this.NewVal<string>(string.Empty);
        }
    }
}
