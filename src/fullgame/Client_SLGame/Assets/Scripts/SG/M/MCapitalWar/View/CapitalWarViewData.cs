/*
 * Holds the observable state of the capital war overview: the localized title, the list of capital
 * rows, and the current stage text, all created in Init.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;
using FF.Event.Observable;

namespace Assets.Src.SG.M.MCapitalWar.View
{
    class CapitalWarViewData : BasicPanelViewData
    {
        public CapitalWarViewData()
            : base()
        {

        }

        protected override void Init()
        {
            base.Init();
            Title.Value = "CAPITAL_WAR_VIEW_TITLE".GetLan();
            CapitalItems = NewData<ListViewData<CapitalItemViewData>>();
            CurrStageText = NewVal<string>(string.Empty);
        }
        public ListViewData<CapitalItemViewData> CapitalItems { get; private set; }
        public ObsVal<string> CurrStageText { get; private set; }
    }
}
