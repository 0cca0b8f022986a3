/*
 * Holds the observable state of the capital-attacked popup. It builds a localized title, four tabs
 * from Local entries, a list of row data for attacked items, button texts, the not-held
 * description and a next-button flag. The presenter writes these values and the bound panel
 * displays them.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;

namespace Assets.Src.SG.M.MWorld.View.Capital
{
    class CapitalAttackedViewData : BasicTabbarPanelViewData
    {
        public CapitalAttackedViewData()
        {
        }

        protected override void Init()
        {
            base.Init();
            Title = this.NewVal("WORLD_CAPITAL_ATTACKED_TITLE".GetLan());
            // The tab order fixes the index that SelectTab receives; the presenter maps indexes 0
            // to 3 to capital aliases in this same order.
            var tabs = new List<string>
            {
                (string)Local.Ins["WORLD_CAPITAL_TAB_1"],
                (string)Local.Ins["WORLD_CAPITAL_TAB_2"],
                (string)Local.Ins["WORLD_CAPITAL_TAB_3"],
                (string)Local.Ins["WORLD_CAPITAL_TAB_4"]
            };
            foreach (var tab in tabs)
            {
                Tabbar.AddTab(tab, true);
            }

            AttackedList = this.NewData<ListViewData<CapitalAttackedItemVD>>();
            NextBtnText = this.NewVal("WORLD_CAPITAL_RANK_SHOW_MORE".GetLan());
            GotoStationBtnText = this.NewVal("WORLD_CAPITAL_ATTACKED_GO_TO_STATION".GetLan());
            // Starts with the not-held text; the presenter clears or replaces it on each tab
            // change.
            UnHoldDesc = this.NewVal("WORLD_CAPITAL_ATTACKED_UN_HOLD_DESC".GetLan());
            // Starts hidden until UpdateAttackedList compares the task count with the row count.
            ShowNextBtn = this.NewVal(false);
        }

        public ListViewData<CapitalAttackedItemVD> AttackedList { get; private set; }
        public ObsVal<string> NextBtnText { get; private set; }
        public ObsVal<bool> ShowNextBtn { get; private set; }
        public ObsVal<string> GotoStationBtnText { get; private set; }
        public ObsVal<string> UnHoldDesc { get; private set; }

        /// <summary>
        /// Stores the tab index for the tab bar and always selects content entry 0, whatever the
        /// index.
        /// </summary>
        public override void SelectTab(int index)
        {
            Tabbar.SelectedIndex.Value = index;
            ContentVisible.Select(0);
        }
    }
}
