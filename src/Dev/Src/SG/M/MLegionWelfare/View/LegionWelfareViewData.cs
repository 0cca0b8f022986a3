/*
 * Holds the observable state shared by the welfare view and presenter: the title, a three-tab bar
 * with matching content visibility, per-tab prompt types with hide flags, and one data object for
 * each welfare section. Init creates each part with NewData or NewList, then fills the tabs and
 * prompt lists in tab order.
 */
using System.Collections.Generic;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.Grid;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
namespace Assets.Src.SG.M.MLegionWelfare.View
{
    internal class LegionWelfareViewData : BasicPanelViewData
    {
        public TabbarViewData Tabbar
        {
            get;
            private set;
        }

        public FF.Event.Observable.ObsList<FuncPromptType> FuncPromptTypeList
        {
            get;
            private set;
        }

        public FF.Event.Observable.ObsList<bool> FuncPromptTypeHideList
        {
            get;
            private set;
        }

        public TabbarContentViewData ContentVisible
        {
            get;
            private set;
        }

        public DailyWelfareViewData DaliyWelfare
        {
            get;
            private set;
        }

        public BattleWelfareViewData BattleWelfare
        {
            get;
            private set;
        }

        public DailyActiveViewData DailyActive
        {
            get;
            private set;
        }

        protected override void Init()
        {
            base.Init();
            // base.Init runs first, so Title already exists when it gets its localized text.
            Title.Value = Local.Ins["LEGION_LEGIONWELFAREVIEW_TITLE"];
            Tabbar = this.NewData<TabbarViewData>();
            List<string> tabList = new List<string>()
            {
                Local.Ins["LEGION_LEGIONWELFAREVIEW_TAB_1"],
                Local.Ins["LEGION_LEGIONWELFAREVIEW_TAB_2"],
                Local.Ins["LEGION_LEGIONWELFAREVIEW_TAB_3"]
            };
            // Tab order here sets the indexes that SelectTab and the view's opening argument use,
            // from 0 to 2.
            foreach (string str in tabList)
            {
                Tabbar.AddTab(str, true);
            }
            ContentVisible = this.NewData<TabbarContentViewData>();
            FuncPromptTypeList = this.NewList<FuncPromptType>();
            FuncPromptTypeHideList = this.NewList<bool>();
            // The prompt type list and the hide list each get three entries, one per tab position.
            // The second position has FuncPromptType.NULL, and every hide flag starts as true.
            FuncPromptTypeList.Add(FuncPromptType.LEGION_DAILY_WELFARE);
            FuncPromptTypeList.Add(FuncPromptType.NULL);
            FuncPromptTypeList.Add(FuncPromptType.LEGION_ACTIVE_WELFARE);
            FuncPromptTypeHideList.Add(true);
            FuncPromptTypeHideList.Add(true);
            FuncPromptTypeHideList.Add(true);
            // The presenter's update methods write into these section objects, and the panel
            // binding reads the same instances.
            DaliyWelfare = this.NewData<DailyWelfareViewData>();
            BattleWelfare = this.NewData<BattleWelfareViewData>();
            DailyActive = this.NewData<DailyActiveViewData>();
        }
    }
}
