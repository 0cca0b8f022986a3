/*
 * Holds the curtain's state: ClickToClose starts false and ViewID starts at 0.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.BlackCurtain
{
    class BlackCurtainViewData : ViewData
    {
        override protected void Init()
        {
            ClickToClose = NewVal<bool>(false);
            ViewID = NewVal<int>(0);
        }

        public ObsVal<bool> ClickToClose { get; set; }

        public ObsVal<int> ViewID { get; set; }

    }
}
