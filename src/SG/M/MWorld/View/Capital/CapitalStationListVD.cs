/*
 * Holds the observable state that the station list panel binds to: localized title and button
 * captions, the row list, and four visibility flags that CapitalStationListPresenter toggles. Init
 * creates every value, and all four flags start false until the presenter sets them.
 */
using FF.Common;
using FF.Event.Observable;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MWorld.View.Capital {
    class CapitalStationListVD : ViewData {
        public CapitalStationListVD() {}

        protected override void Init()
        {
            Title = NewVal("WORLD_CAPITAL_STATION_LIST_TITLE".GetLan());
            NextBtnText = NewVal("WORLD_CAPITAL_RANK_SHOW_MORE".GetLan());
            AdjustOrderBtnText = NewVal("WORLD_CAPITAL_STATION_LIST_ADJUST_ORDER_BTN_TEXT".GetLan());
            StationBtnText = NewVal("WORLD_CAPITAL_STATION_BTN_TEXT".GetLan());
            ConfiemBtnText = NewVal("COMMON_CONFIRM_BTN_TEXT".GetLan());
            // Rows are replaced wholesale by the presenter through RefreshDataList; each row is a
            // CapitalStationItemVD.
            StationList = NewData<ListViewData<CapitalStationItemVD>>();
            ShowAdjustOrderBtn = NewVal(false);
            ShowNextBtn = NewVal(false);
            ShowConfirmBtn = NewVal(false);
            ShowStationBtn = NewVal(false);
        }

        public ObsVal<string> Title { get; private set; }
        public ObsVal<string> NextBtnText { get; private set; }
        public ObsVal<string> AdjustOrderBtnText { get; private set; }
        public ObsVal<string> StationBtnText { get; private set; }
        public ObsVal<string> ConfiemBtnText { get; private set; }
        public ListViewData<CapitalStationItemVD> StationList { get; private set; }
        /// <summary>
        /// ShowConfirmBtn is true only in reorder mode, and ShowStationBtn is false during it.
        /// </summary>
        public ObsVal<bool> ShowAdjustOrderBtn { get; private set; }
        public ObsVal<bool> ShowNextBtn { get; private set; }
        public ObsVal<bool> ShowConfirmBtn { get; private set; }
        public ObsVal<bool> ShowStationBtn { get; private set; }
    }
}
