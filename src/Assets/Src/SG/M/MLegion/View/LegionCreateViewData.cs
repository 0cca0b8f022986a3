/*
 * Creates the create panel's observable state: the title, a two-tab bar with its content switch,
 * the legion list and its next flag, the search text, the name and notice inputs, two pairs of
 * option flags and two cost lists. LegionCreatePresenter reads and fills these fields, and
 * LegionCreateView binds them to the panel.
 */
using System.Collections.Generic;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon;
using FF.Event.Observable;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MIcon;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.Core.Common;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MLegion.View
{
    class LegionCreateViewData : BasicPanelViewData
    {


        public LegionCreateViewData() { }

        protected override void Init()
        {
            // Title is inherited and is written only after base.Init has run.
            base.Init();

            Title.Value = (string)Local.Ins["LEGION_LEGIONCREATEVIEW_TITLE"];

            this.Tabbar = this.NewData<TabbarViewData>();
            List<string> list = new List<string>
            {
                (string)Local.Ins["LEGION_LEGIONCREATEVIEW_TAB_1"],
                (string)Local.Ins["LEGION_LEGIONCREATEVIEW_TAB_2"]
            };

            // Tabs are added one per label in list order, so index 0 is the first label and 1 the
            // second; these are the indices SelectTab receives.
            foreach (var item in list)
            {
                this.Tabbar.AddTab(item, true);
            }
            
            this.ContentVisible = this.NewData<TabbarContentViewData>();

            LegionInfoItemList = NewData<ListViewData<LegionInfoItemViewData>>();

            ShowNext = NewVal<bool>(false);

            // SearchInfo starts with localized text rather than empty, so a search run before any
            // edit sends that text.
            SearchInfo = NewVal<string>((string)Local.Ins["LEGION_LEGIONLISTVIEW_SEARCH_INFO"]);         

            NameInput = NewVal<string>(string.Empty);

            NoticeInput = NewVal<string>(string.Empty);

            // Each option pair starts as opposites, with AutoJoin and NormalCost on; the presenter
            // reads only these two.
            AutoJoin = NewVal<bool>(true);

            NotAutoJoin = NewVal<bool>(false);

            NormalCost = NewVal<bool>(true);

            GoldCost = NewVal<bool>(false);

            NormalCostList = NewData<ListViewData<IconDescViewData>>();

            GoldCostList = NewData<ListViewData<IconDescViewData>>();
        }

        public TabbarViewData Tabbar { get; private set; }

        public TabbarContentViewData ContentVisible { get; private set; }

        public ListViewData<LegionInfoItemViewData> LegionInfoItemList { get; private set; }

        public ObsVal<bool>  ShowNext { get; private set; }

      

        public ObsVal<string> SearchInfo { get; private set; }

        public ObsVal<string> NameInput { get; private set; }

        public ObsVal<string> NoticeInput { get; private set; }

        public ObsVal<bool> AutoJoin { get; private set; }

        public ObsVal<bool> NotAutoJoin { get; private set; }

        public ObsVal<bool> NormalCost { get; private set; }

        public ListViewData<IconDescViewData> NormalCostList { get; private set; }

        public ObsVal<bool> GoldCost { get; private set; }

        public ListViewData<IconDescViewData> GoldCostList { get; private set; }

     }
}
