/*
 * View data holding two observable strings, an icon name and a description; Init creates both
 * starting empty, ready for panels to bind.
 */
using FF.Event.Observable;
using Assets.Src.Core.Framework;
namespace Assets.Src.SG.M.MIcon
{
    class IconDescViewData : ViewData
    {
        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> Desc { get; private set; }
        protected override void Init()
        {
            IconName = NewVal(string.Empty);
            Desc = NewVal(string.Empty);
        }
    }
}
