/*
 * Display state for one guard row in the capital attack list;
 * CapitalAttackListPresenter.UpdateAttackItemVD writes these fields, not this class.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackItemVD : ViewData
    {
        #region implement

        protected override void Init()
        {
            HeadIconName = NewVal(string.Empty);
            Name = NewVal(string.Empty);
            Power = NewVal(string.Empty);
            HoldDesc = NewVal(string.Empty);
            // The button captions are localized once in Init, while all other texts start empty.
            CheckBtnText = NewVal("COMMON_PLAYER_INFO_VIEW_CHECK_BTN".GetLan());
            AttackBtnText = NewVal("WORLD_CAPITAL_ATTACK_BTN_TEXT".GetLan());
            Rank = NewVal(string.Empty);
            ShowRank = NewVal(false);
            ShowBtn = NewVal(false);
            // Guard starts null and holds the CapitalGuard that the row shows, so the check and
            // attack buttons can hand it to the presenter.
            Guard = NewVal<CapitalGuard>(null);
        }

        #endregion

        #region property

        public ObsVal<string> HeadIconName { get; private set; }

        public ObsVal<string> Name { get; private set; }

        public ObsVal<string> Power { get; private set; }

        public ObsVal<string> HoldDesc { get; private set; }

        public ObsVal<string> CheckBtnText { get; private set; }

        public ObsVal<string> AttackBtnText { get; private set; }

        public ObsVal<string> Rank { get; private set; }

        public ObsVal<bool> ShowRank { get; private set; }

        public ObsVal<bool> ShowBtn { get; private set; }

        public ObsVal<CapitalGuard> Guard { get; private set; }

        #endregion
    }
}
