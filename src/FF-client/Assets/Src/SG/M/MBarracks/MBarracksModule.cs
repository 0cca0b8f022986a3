/*
 * Registers the barracks module with the framework through a series of binding hooks. It binds the
 * event group, the service and the "SoldierModel" item model. It also binds three view codes, each
 * to a view, its presenter, a view type and a view-data type. DoPreConfig does nothing.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBarracks.Domain;
using Assets.Src.SG.M.MBarracks.View;
using Assets.Src.SG.M.MCommon.Produce.View;

namespace Assets.Src.SG.M.MBarracks
{
    /// <summary>
    /// 兵营模块
    /// </summary>
    internal class BarracksModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<BarracksEventGroup>();
        }

        protected override void DoPreConfig()
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<BarracksService>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The string "SoldierModel" is the key that the item model is registered under.
            helper.Bind("SoldierModel").To<SoldierModel>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // "BARRACKS" is the main content view. The produce view and the soldier-info view are
            // pop-ups.
            helper.BindViewCode("BARRACKS")
                .To<BarracksView, BarracksPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<BarracksViewData>();

            // The produce view takes the shared ProduceViewData rather than a type specific to the
            // barracks.
            helper.BindViewCode("BARRACKS_PRODUCE")
                .To<BarracksProduceView, BarracksProducePresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<ProduceViewData>();

            helper.BindViewCode("BARRACKS_SOLDIER_INFO")
                .To<BarracksSoldierInfoView,BarracksSoldierInfoPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<BarracksSoldierInfoViewData>();
        }
    }
}
