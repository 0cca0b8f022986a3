/*
 * Aggregates the server-selection state. This includes the recommended and recent entries, the
 * visible page of entries and the page tabs. Init creates all four children, so panel and
 * presenter code can use them without null checks.
 */
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MGameEntry.View
{
    internal class SelectServerViewData : BasicPanelViewData
    {
        public SelectServerViewData()
        { }

        public SelectServerEntryViewData RecommandServerVD { get; private set; }
        public SelectServerEntryViewData LatelyLoginServerVD { get; private set; }
        public ListViewData<SelectServerEntryViewData> ServerListVD { get; private set; }
        public ListViewData<SelectServerTabViewData> TabListVD { get; private set; }

        protected override void Init()
        {
            base.Init();

            // Creation happens in Init rather than the constructor, matching the base class's
            // initialization hook; the private setters keep these instances fixed afterwards.
            RecommandServerVD = this.NewData<SelectServerEntryViewData>();
            LatelyLoginServerVD = this.NewData<SelectServerEntryViewData>();
            ServerListVD = this.NewData<ListViewData<SelectServerEntryViewData>>();
            TabListVD = this.NewData<ListViewData<SelectServerTabViewData>>();
        }
    }
}
