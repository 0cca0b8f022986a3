/*
 * Registers the NPC module with the framework: two item model types under string keys, plus the
 * NPC name service. The event, view and pre-config hooks do nothing.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MNpc.Domain;

namespace Assets.Src.SG.M.MNpc
{
    class NpcModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The keys are literal strings, so renaming a model class leaves its registered key
            // unchanged.
            helper.Bind("NpcTroopModel").To<NpcTroopModel>();
            helper.Bind("NpcFighterModel").To<NpcFighterModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<NpcService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            
        }

        protected override void DoPreConfig()
        {
            
        }
    }
}
