/*
 * Registers FighterService as the module's only service binding; the event, item model, view and
 * pre-config hooks are empty.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MFighter {
    class FighterModule: BasicModule {
        public FighterModule() {
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper) {
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper) {
        }

        protected override void DoConfigService(ServiceBindHelper helper) {
            helper.Bind<FighterService>();
        }

        protected override void DoConfigView(ViewBindHelper helper) {
        }

        protected override void DoPreConfig() {
        }
    }
}
