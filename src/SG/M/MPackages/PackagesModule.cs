/*
 * Registers the packages feature with the framework: its event group, the GoodsModel item model
 * under a string key, the service, and two views, a content view and a pop-up, each tied to its
 * presenter and view data.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPackages.Domain;
using Assets.Src.SG.M.MPackages.View;

namespace Assets.Src.SG.M.MPackages
{
    class PackagesModule : BasicModule
    {

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<PackagesEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The string key must match the name used to look up this item model type.
            helper.Bind("GoodsModel").To<GoodsModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<PackagesService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("PACKAGES").To<PackagesView, PackagesPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<PackagesViewData>();
    
            helper.BindViewCode("GOODS_USED").To<GoodsUsedView, GoodsUsedPresenter>().ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<GoodsUsedViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
