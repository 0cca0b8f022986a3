/*
 * Holds the academe screen's view data: title, tab bar, tab contents, technology list and building
 * upgrade info, which AcademePanel binds. The child data is created in Init.
 */
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tabbar;
using Assets.Src.SG.M.MAcademe.View;
using Assets.Src.SG.System;
using Assets.Src.SG.M.MBuilding.View;

namespace Assets.Src.SG.M.MAcademe.View
{
    class AcademeViewData : BasicPanelViewData
    {
        public TabbarViewData TabbarVD { get; private set; }
        public TabbarContentViewData TabbarContentVD { get; private set; }
        public ListViewData<AcademeTechnologyViewData> TechList { get; private set; }
        public BuildingUpgradeViewData BuildingUpgradeInfo { get; private set; }

        public AcademeViewData()
        {
            
        }

        /// <summary>
        /// Init, not the empty constructor, creates the child data, so each property stays null
        /// until Init has run.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            this.Title.Value = (string)Local.Ins["ACADEME_VIEW_TITLE"];
            this.TabbarVD = this.NewData<TabbarViewData>();
            // The localized tab title string is split on commas, one tab per piece, so "A,B,C"
            // gives three tabs.
            CommonExtensions.GetLan("ACADEME_VIEW_TABBAR_TITLE")
                .SplitByChar(',')
                .Stream()
                .ForEach(tabTitle => TabbarVD.AddTab(tabTitle, true));

            this.TabbarContentVD = this.NewData<TabbarContentViewData>();

            this.TechList = this.NewData<ListViewData<AcademeTechnologyViewData>>();
            this.BuildingUpgradeInfo = this.NewData<BuildingUpgradeViewData>();
        }

        /// <summary>
        /// Sets the tab bar's selected index and the content selection to the same index so the two
        /// stay in step.
        /// </summary>
        public void SelectTab(int index)
        {
            TabbarVD.SelectedIndex.Value = index;
            TabbarContentVD.Select(index);
        }
    }
}
