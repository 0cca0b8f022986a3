/*
 * Panel view data for the gain screen. It sets the localized title and creates the list of gain
 * row data that GainPresenter fills.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MGain.View {
    class GainViewData : BasicPanelViewData {
        protected override void Init() {
            base.Init();
            Title.Value = "GAIN_GAINVIEW_TITLE".GetLan();
            GainItemList = NewData<ListViewData<GainItemViewData>>();
        }

        public ListViewData<GainItemViewData> GainItemList { get; private set; }
    }
}
