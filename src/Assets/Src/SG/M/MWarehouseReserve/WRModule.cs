/*
 * Registers the warehouse reserve module. It binds WRService and two view codes, each pairing a
 * view, presenter, view type and view data; the event, item model and pre-config hooks register
 * nothing.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MShop;
using Assets.Src.SG.M.MWarehouseReserve.View;

namespace Assets.Src.SG.M.MWarehouseReserve
{
    class WRModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {

        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {

        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            // WRService is bound to itself, which makes it injectable into WRPresenter.
            helper.Bind<WRService>().To<WRService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // The WAREHOUSE_RESERVE code opens WRView as UI content. Its WRViewData is what WRView
            // and WRPresenter receive by injection.
            helper.BindViewCode("WAREHOUSE_RESERVE").To<WRView, WRPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<WRViewData>();

            // The WAREHOUSE_RESOURCE_TIP code opens WRTipView as a popup with WRTipViewData.
            helper.BindViewCode("WAREHOUSE_RESOURCE_TIP").To<WRTipView, WRTipPresenter>().ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<WRTipViewData>();
        }

        protected override void DoPreConfig()
        {

        }
    }

}
