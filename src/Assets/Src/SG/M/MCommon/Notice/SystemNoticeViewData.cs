/*
 * State shared by the system-notice presenter and panel. The presenter raises ShowTween to start a
 * scroll, and the panel clears it when the scroll ends.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MCommon.Notice
{
    class SystemNoticeViewData : ViewData
    {
        public ObsVal<string> Content { get; private set; }

        public ObsVal<bool> ShowBg { get; private set; }

        public ObsVal<bool> ShowTween { get; private set; }

        protected override void Init()
        {
            Content = NewVal(string.Empty);
            ShowBg = NewVal(false);
            ShowTween = NewVal(false);
        }
    }
}
