/*
 * Observable state shared by the float presenter and panel: a horizontal offset, three visibility
 * flags, the message text, an icon name, and an item name with its description.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCommon.Float
{
    class FloatViewData : ViewData
    {
        public FloatViewData() : base()
        {
        }

        protected override void Init()
        {
            Desc = this.NewVal(string.Empty);

            PositionX = this.NewVal(0f);
            // The three show flags start true; FloatPresenter.UpdateInfo resets them from the
            // float type before FloatView binds the panel.
            ShowWord = this.NewVal(true);
            ShowIcon = this.NewVal(true);
            ShowIconAndWord = this.NewVal(true);

            IconName = this.NewVal(string.Empty);

            NameInfo = this.NewVal(string.Empty);
            DescInfo = this.NewVal(string.Empty);
        }

        public ObsVal<float> PositionX { get; private set; }

        public ObsVal<bool> ShowWord { get; private set; }

        public ObsVal<bool> ShowIcon { get; private set; }

        public ObsVal<bool> ShowIconAndWord { get; private set; }

        public ObsVal<string> Desc { get; private set; }
     
        public ObsVal<string> IconName { get; private set; }

        public ObsVal<string> NameInfo { get; private set; }
        public ObsVal<string> DescInfo { get; private set; }
    }
}
