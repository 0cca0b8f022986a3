/*
 * View data for the capital attack list popup. It holds the localized title, button captions and
 * empty-list text, a scroll list of CapitalAttackItemVD rows, and three visibility flags that
 * CapitalAttackListPresenter sets when the view loads.
 */
using Assets.Src.Core.Framework;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackListVD : ViewData
    {
        #region implement

        protected override void Init()
        {
            Title = NewVal("WORLD_CAPITAL_ATTACK_LIST_TITLE".GetLan());
            AttackList = NewData<M.MCommon.ScrollView.ListViewData<CapitalAttackItemVD>>();
            CheckBtnText = NewVal("COMMON_PLAYER_INFO_VIEW_CHECK_BTN".GetLan());
            AttackBtnText = NewVal("WORLD_CAPITAL_ATTACK_BTN_TEXT".GetLan());
            NoStationDesc = NewVal("WORLD_CAPITAL_NO_STATION_DESC".GetLan());
            // All three flags start false, so no optional element is shown until OnViewLoaded
            // decides from the capital.
            ShowCheckBtn = NewVal(false);
            ShowAttackBtn = NewVal(false);
            ShowNoStationDesc = NewVal(false);
        }

        #endregion

        #region property

        public ObsVal<string> Title { get; private set; }

        public M.MCommon.ScrollView.ListViewData<CapitalAttackItemVD> AttackList { get; private set; }

        public ObsVal<string> CheckBtnText { get; private set; }

        public ObsVal<string> AttackBtnText { get; private set; }

        public ObsVal<string> NoStationDesc { get; private set; }

        public ObsVal<bool> ShowNoStationDesc { get; private set; }

        public ObsVal<bool> ShowCheckBtn { get; private set; }

        public ObsVal<bool> ShowAttackBtn { get; private set; }

        #endregion
    }
}
