/*
 * Observable fields for the ruiner panel. The localized title is fixed at Init, and the name,
 * legion line and head text stay empty until RuinerInfoPresenter fills them.
 */
namespace Assets.Src.SG.M.MWorld.View.RuinerInfo
{
    using Assets.Src.Core.Framework;
    using FF.Event.Observable;

    class RuinerInfoViewData : ViewData
    {
        public RuinerInfoViewData()
        {
        }

        protected override void Init()
        {
            Title = NewVal(CommonExtensions.GetLan("WORLD_RUINER_INFO_TITLE"));

            Name = NewVal(string.Empty);
            LegionInfo = NewVal(string.Empty);
            Head = NewVal(string.Empty);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> LegionInfo { get; private set; }
        /// <summary>
        /// Holds the head value as text, converted by the presenter.
        /// </summary>
        public ObsVal<string> Head { get; private set; }
    }
}
