/*
 * Registers the building module's parts with the framework: its event group, three models under
 * string keys, its service and two views. The framework calls each DoConfig override to fill the
 * matching bind helper.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBuilding.Domain;
using Assets.Src.SG.M.MBuilding.View;

namespace Assets.Src.SG.M.MBuilding {
	class BuildingModule : BasicModule {
		protected override void DoConfigEvent(EventGroupBindHelper helper){
			helper.Bind<BuildingEventGroup> ();
		}

		protected override void DoConfigItemModel(ItemModelBindHelper helper){
			// Each model is looked up by the string key bound here, so renaming a key breaks any
			// lookup that uses the old string.
			helper.Bind ("BuildingModel").To<BuildingModel> ();
			helper.Bind ("BuildingTypeModel").To<BuildingTypeModel> ();
			helper.Bind ("BuildQueueModel").To<BuildQueueModel> ();
		}

		protected override void DoConfigService(ServiceBindHelper helper){
			helper.Bind<BuildingService> ();
		}

		protected override void DoConfigView(ViewBindHelper helper){
			// Each view code links a view class, its presenter and its data type; the info view
			// opens as a popup and the upgrade view as content.
			helper.BindViewCode ("BUILDING_INFO").To<BuildingInfoView, BuildingInfoPresenter> ().ViewTypeTo (ViewType.UI_POP).ViewDataWith<BuildingInfoViewData> ();
			helper.BindViewCode ("BUILDING_UPGRADE").To<BuildingUpgradeView, BuildingUpgradePresenter> ().ViewTypeTo (ViewType.UI_CONTENT).ViewDataWith<BuildingUpgradeViewData> ();
		}

		protected override void DoPreConfig(){
		}
	}
}
