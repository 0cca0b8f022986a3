/*
 * View data for the troop window: it sets the localized title, adds four tabs, and creates child
 * data for the set, task and repair pages that TroopPanel binds. SelectTab keeps the tab bar and
 * the content visibility in step.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MWorld;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Event.Observable;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MTroop.View
{
    class TroopViewData : BasicTabbarPanelViewData
    {
        public TroopSetViewData TroopSet { get; private set; }
        public TroopExecuteTaskListVD TroopExecuteTask { get; private set; }
        public TroopRepairViewData TroopRepair { get; private set; }

        protected override void Init()
        {
            base.Init();
            Title.Value = (string)Assets.Src.Core.Common.Local.Ins["TROOP_TITLE"];
            foreach (var text in new List<string>
            {
                (string)Assets.Src.Core.Common.Local.Ins["TROOP_TAB_1"],
                (string)Assets.Src.Core.Common.Local.Ins["TROOP_TAB_2"],
                (string)Assets.Src.Core.Common.Local.Ins["TROOP_TAB_3"],
                (string)Assets.Src.Core.Common.Local.Ins["TROOP_TAB_4"]
            })
            {
                Tabbar.AddTab(text,true);
            }

            TroopSet = NewData<TroopSetViewData>();
            TroopExecuteTask = NewData<TroopExecuteTaskListVD>();
            TroopRepair = NewData<TroopRepairViewData>();
        }

        public override void SelectTab(int index)
        {
            Tabbar.SelectedIndex.Value = index;
            // Tab 3 shares content page 0: SelectTab(3) marks tab 3 as selected but makes content
            // 0 visible, while indices 0 to 2 select their own page.
            if (index == 3)
                index = 0;
            ContentVisible.Select(index);
        }

    }
}
