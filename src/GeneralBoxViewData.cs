/*
 * Holds the observable state of the treasure box panel: the title, the award grids, the luck bar,
 * the cost texts, the chosen open modes for the coin, gold and advanced buttons, and whether the
 * advanced button is shown. GeneralBoxPresenter writes these values and GeneralBoxView binds them
 * to the panel.
 */
using System;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.ProgressBar;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.System;
using Assets.Src.SG.Server.Enum;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MGeneral.View
{
    class GeneralBoxViewData : BasicPanelViewData
    {
        protected override void Init()
        {
            // base.Init runs first so that the inherited Title exists before it is assigned.
            base.Init();
            Title.Value = CommonExtensions.GetLan("GENERAL_GENERALBOXVIEW_TITLE");
            AwardList = NewData<ListViewData<AwardGridViewData>>();
            LuckyBar = NewData<ProgressBarViewData>();
            CoinCost = NewVal<String>(String.Empty);
            GoldCost = NewVal<String>(String.Empty);
            AdvanceCost = NewVal<String>(String.Empty);
            ShowAdvance = NewVal<Boolean>(false);
            // The three modes start at the paid options and ShowAdvance starts false. The
            // presenter's cost update replaces them with whatever the current demands allow.
            CoinType = NewVal<OpenGeneralTreasureType>(OpenGeneralTreasureType.COIN_OPEN);
            GoldType = NewVal<OpenGeneralTreasureType>(OpenGeneralTreasureType.SYCEE_OPEN);
            AdvanceType = NewVal<OpenGeneralTreasureType>(OpenGeneralTreasureType.HIGH_SYCEE_OPEN);
        }

        public ListViewData<AwardGridViewData> AwardList
        {
            get;
            private set;
        }

        public ProgressBarViewData LuckyBar
        {
            get;
            private set;
        }

        public ObsVal<String> CoinCost
        {
            get;
            private set;
        }

        public ObsVal<OpenGeneralTreasureType> CoinType
        {
            get;
            private set;
        }

        public ObsVal<String> GoldCost
        {
            get;
            private set;
        }
        public ObsVal<OpenGeneralTreasureType> GoldType
        {
            get;
            private set;
        }

        public ObsVal<String> AdvanceCost
        {
            get;
            private set;
        }

        public ObsVal<OpenGeneralTreasureType> AdvanceType
        {
            get;
            private set;
        }

        public ObsVal<Boolean> ShowAdvance
        {
            get;
            private set;
        }
    }
}
