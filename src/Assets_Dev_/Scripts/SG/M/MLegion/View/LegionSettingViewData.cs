/*
 * Holds the settings form state that LegionSettingPresenter fills and reads and LegionSettingPanel
 * binds to. The level and power limits are strings, matching text inputs, and are parsed back with
 * int.TryParse. The defaults are auto-join on, both limit toggles off with "0" in the inputs, and
 * an empty notice.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionSettingViewData : ViewData
    {
        public LegionSettingViewData() { }
        protected override void Init()
        {
            AutoJoin = this.NewVal<bool>(true);
            NotAutoJoin = this.NewVal<bool>(false);
            LevelToggle = this.NewVal<bool>(false);
            LevelInput = this.NewVal<string>("0");
            PowerToggle = this.NewVal<bool>(false);
            PowerInput = this.NewVal<string>("0");
            NoticeInput = this.NewVal<string>(string.Empty);
        }

        public ObsVal<bool> AutoJoin { get; private set; }
        public ObsVal<bool> NotAutoJoin { get; private set; }
        public ObsVal<bool> LevelToggle { get; private set; }
        public ObsVal<string> LevelInput { get; private set; }
        public ObsVal<bool> PowerToggle { get; private set; }
        public ObsVal<string> PowerInput { get; private set; }
        public ObsVal<string> NoticeInput { get; private set; }

    }
}
