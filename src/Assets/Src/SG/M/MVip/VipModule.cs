/*
 * Registers the VIP feature with the framework: the item model name for VIP gifts, the VIP screen
 * as a content view and the first-charge screen as a popup, each with its presenter and view data,
 * plus VipService and VipEventGroup.
 */
using FF.IOC;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;
using Assets.Src.SG.M.MVip.Domain;
using Assets.Src.SG.M.MVip.View;

namespace Assets.Src.SG.M.MVip
{
    internal class VipModule : BasicModule
    {
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Gift models registered under this name are created as VipGiftModel.
            helper.Bind("VipGilfModel").To<VipGiftModel>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("VIP")
                .To<VipView, VipPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<VipViewData>();
            
            helper.BindViewCode("FIRST_CHARGE")
                .To<View.FirstChargeView, View.FirstChargePresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<View.FirstChargeViewData>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<VipService>();
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<VipEventGroup>();
        }

        protected override void DoPreConfig()
        {
            // do nothing
        }
    }
}
