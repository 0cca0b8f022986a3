/*
 * Registers the shop feature: its event group, the shop service, two views and the goods model
 * name. The shop view is a content view and the buy dialog is a popup; each view code links a
 * view, presenter and view data type.
 */
using Assets.Src.Core;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MShop.Domain;
using Assets.Src.SG.M.MShop.View;
using FF.IOC.Injection;

namespace Assets.Src.SG.M.MShop
{
    class ShopModule : BasicModule
    {
        protected override void DoPreConfig()
        {
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<ShopEventGroup>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<ShopService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("SHOP").
                To<ShopView, ShopPresenter>().
                ViewTypeTo(ViewType.UI_CONTENT).
                ViewDataWith<ShopViewData>();

            helper.BindViewCode("SHOP_GOODS_BUY").
                To<ShopGoodsBuyView, ShopGoodsBuyPresenter>().
                ViewTypeTo(ViewType.UI_POP).
                ViewDataWith<ShopGoodsBuyViewData>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Maps the model name string to the ShopGoodsModel class in the item model registry.
            helper.Bind("ShopGoodsModel").
                To<ShopGoodsModel>();
        }
    }
}
