/*
 * Observable state for the mine info panel. Init sets the localized title and button labels once,
 * and MineInfoPresenter.OnViewLoaded fills the mine details.
 */
namespace Assets.Src.SG.M.MWorld.View
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MWorld.Domain;
    using FF.Event.Observable;

    class MineInfoViewData : ViewData
    {
        public MineInfoViewData()
        {
        }

        protected override void Init()
        {
            Title = NewVal(CommonExtensions.GetLan("WORLD_MINE_TITLE"));
            MarkBtnText = NewVal(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_MARK_BTN"));
            CheckBtnText = NewVal(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_CHECK_BTN"));
            AttackBtnText = NewVal(CommonExtensions.GetLan("COMMON_PLAYER_INFO_VIEW_ATTACK_BTN"));

            ImageName = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            EffDesc = NewVal(string.Empty);
            // Starts as null until the presenter loads a mine. The attack button reads the mine
            // from here.
            MinePlace = NewVal((MinePlace)null);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> ImageName { get; private set; }
        public ObsVal<string> Name { get; private set; }
        public ObsVal<string> EffDesc { get; private set; }
        public ObsVal<string> MarkBtnText { get; private set; }
        public ObsVal<string> CheckBtnText { get; private set; }
        public ObsVal<string> AttackBtnText { get; private set; }
        public ObsVal<MinePlace> MinePlace { get; private set; }
    }
}
