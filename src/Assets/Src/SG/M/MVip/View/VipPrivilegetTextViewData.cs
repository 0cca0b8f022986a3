/*
 * One row of the VIP privilege comparison: a description, the browsed level's value, the next
 * level's value and the name of the icon that marks whether they differ, all starting empty.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MVip.View
{
    internal class VipPrivilegetTextViewData : ViewData
    {
        public ObsVal<string> Desc { get; private set; }

        public ObsVal<string> CurValue { get; private set; }

        public ObsVal<string> ChangeIconName { get; private set; }

        public ObsVal<string> NextValue { get; private set; }

        protected override void Init()
        {
            Desc = NewVal(string.Empty);
            CurValue = NewVal(string.Empty);
            ChangeIconName = NewVal(string.Empty);
            NextValue = NewVal(string.Empty);
        }
    }
}
