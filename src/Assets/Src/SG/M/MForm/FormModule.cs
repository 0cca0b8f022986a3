/*
 * Registers the formation module with the framework: its event group, the two config model names
 * mapped to their model classes, and FormService. It binds no views and does no pre-configuration.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MForm.Domain;

namespace Assets.Src.SG.M.MForm{
    class FormModule : BasicModule
    {
        public FormModule() : base() { }

		protected override void DoConfigEvent(EventGroupBindHelper helper) {
			helper.Bind<FormEventGroup>();
		}

		protected override void DoConfigItemModel(ItemModelBindHelper helper){
			helper.Bind("FormModel").To<FormModel>();
			helper.Bind("FormPointModel").To<FormPointModel>();
		}
		
		protected override void DoConfigService(ServiceBindHelper helper) {
			helper.Bind<FormService>();
		}
		
		protected override void DoConfigView(ViewBindHelper helper) {
			
		}

		protected override void DoPreConfig(){

		}
    }
}
