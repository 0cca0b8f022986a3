/*
 * Module whose only configuration step binds services: DoConfigService registers six services
 * through the helper, while the pre-config, view, event and item-model hooks add nothing.
 */
using Assets.Src.Core.Framework;


namespace Assets.Src.SG.System
{
	class HeadModule : BasicModule 
	{
        public HeadModule()
        {
        }

		protected override void DoPreConfig()
		{
		}

		protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
		{
            // Each Bind call registers one service type with this module; nothing in this class
            // creates or starts the services itself.
            helper.Bind<TimeTriggerService>();
            helper.Bind<Assets.Src.SG.M.MCommon.FuncPrompt.FuncPromptService>();
            helper.Bind<CapacityService>();
            helper.Bind<ClientDBService>();
            helper.Bind<Assets.Src.SG.M.MCommon.ABPreloadService>();
            helper.Bind<NetMaintenanceStaffService>();
        }

        protected override void DoConfigView(BasicModule.ViewBindHelper helper)
        {
        }

		protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
		{
		}

		protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
		{
		}
	}
}
