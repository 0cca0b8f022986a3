/*
 * Registers the imperial award parts with the framework: its event group, its item model and its
 * service. It configures no views and does nothing in pre-configuration.
 */
using FF.Pool;
using FF.Event;
using FF.IOC;
using Assets.Src.SG.M.MImperialAward.Domain;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MImperialAward
{
    class ImperialAwardModule : BasicModule
    {
        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
            helper.Bind<ImperialAwardEventGroup>();
        }

        protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
        {
            // Keyed by the simple type name "ImperialAwardModel", without the namespace.
            helper.Bind(typeof(ImperialAwardModel).Name).To<ImperialAwardModel>();
        }

        protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
        {
            helper.Bind<ImperialAwardService>();
        }

        protected override void DoConfigView(BasicModule.ViewBindHelper helper)
        {
            
        }

        protected override void DoPreConfig()
        {
            
        }
    }
}
