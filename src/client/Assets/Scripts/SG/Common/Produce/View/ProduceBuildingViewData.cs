/*
 * View data for a producing building's tabbed panel. It is made of three parts: an upgrade
 * section, a list of producible items and the producer's task queue. Init calls the base
 * initialization first and then creates each part with NewData. Because the setters are private
 * and only Init assigns them, these child objects are not replaced afterwards.
 */
using Assets.Src.SG.M.MBarracks.View;
using Assets.Src.SG.M.MBuilding.View;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MCommon.Produce.View
{
    class ProduceBuildingViewData : BasicTabbarPanelViewData
    {
        public BuildingUpgradeViewData BuildingUpgradeInfo
        {
            get;
            private set;
        }

        public ListViewData<ProductionItemViewData> ProductList
        {
            get;
            private set;
        }

        public ProducerViewData ProducerTask
        {
            get;
            private set;
        }

        protected override void Init()
        {
            base.Init();
            this.BuildingUpgradeInfo = NewData<BuildingUpgradeViewData>();
            this.ProductList = NewData<ListViewData<ProductionItemViewData>>();
            this.ProducerTask = NewData<ProducerViewData>();
        }
    }
}
