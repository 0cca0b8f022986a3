/*
 * Registers the operation module, whose only configuration binds OperationService. The event, item
 * model, view and pre-config hooks are left empty, so it adds no views or models.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MOperation
{
    class OperationModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {

        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<OperationService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
        }

        protected override void DoPreConfig()
        {

        }
    }
}
