/*
 * Registers the resources module with the framework: the "ResourcesModel" item name is bound to
 * ResourcesModel, ResourcesService and ResourcesEventGroup are bound, and no views or pre-config
 * steps are added.
 */
using Assets.Src.SG.M.MResources.Domain;
namespace Assets.Src.SG.M.MResources {
	using Core.Framework;
	internal class ResourcesModule : BasicModule {
		protected override void DoPreConfig() { }

		protected override void DoConfigItemModel(ItemModelBindHelper helper) {
			helper.Bind("ResourcesModel").To<ResourcesModel>();
		}

		protected override void DoConfigService(ServiceBindHelper helper) {
			helper.Bind<ResourcesService>();
		}

		protected override void DoConfigView(ViewBindHelper helper) {}

		protected override void DoConfigEvent(EventGroupBindHelper helper) {
			helper.Bind<ResourcesEventGroup>();
		}
	}
}
