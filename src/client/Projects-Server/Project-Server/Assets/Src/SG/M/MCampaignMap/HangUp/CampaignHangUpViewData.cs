/*
 * State shared by CampaignHangUpPresenter and the hang-up panels: the level, the run count, the
 * cost resource and amount, the per-run entry list, and signals for the countdown and scrolling.
 * CountDownFinish is the handshake between them. The presenter waits on it, and the panel sets it
 * when its countdown ends.
 */
using FF.Event.Observable;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MForm.Domain;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MCampaignMap.HangUp
{
    class CampaignHangUpViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            base.Init();
            Title.Value = CommonExtensions.GetLan("CAMPAIGN_HANG_UP_VIEW_TITLE");
            LevelItemID = NewVal(0);
            Type = NewVal(CampaignType.NORMAL);
            ResType = NewVal(ResourcesType.ENERGY);
            CostResNum = NewVal(0);
            Count = NewVal(0);
            // Starts false. The presenter resets it before each run, and the panel sets it to
            // true.
            CountDownFinish = NewVal(false);
            StartCountDown = NewSignal<bool>();
            StopCountDown = NewSignal<bool>();
            ScrollTo = NewSignal<float>();
            GoldDesc = NewVal(string.Empty);
            DetailList = NewData<ListViewData<CampaignHangUpDetailViewData>>();
        }

        public ObsVal<int> LevelItemID { get; private set; }

        public ObsVal<CampaignType> Type { get; private set; }

        public ObsVal<ResourcesType> ResType { get; private set; }

        public ObsVal<int> CostResNum { get; private set; }

        public ObsVal<int> Count { get; private set; }

        public ObsVal<bool> CountDownFinish { get; private set; }

        public ObsSignal<bool> StartCountDown { get; private set; }

        public ObsSignal<bool> StopCountDown { get; private set; }

        public ObsSignal<float> ScrollTo { get; private set; }

        public ObsVal<string> GoldDesc { get; private set; }

        public ListViewData<CampaignHangUpDetailViewData> DetailList { get; private set; }

        /// <summary>
        /// Creates the entry through NewData and appends it, which gives the list view a new row.
        /// The caller fills in the title and results afterwards.
        /// </summary>
        public CampaignHangUpDetailViewData AddNextDetail()
        {
            var detailVD = NewData<CampaignHangUpDetailViewData>();
            DetailList.DataList.Add(detailVD);
            return detailVD;
        }
    }
}
