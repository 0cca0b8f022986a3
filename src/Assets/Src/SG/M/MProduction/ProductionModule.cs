/*
 * Registers the production module with the framework. It binds ProductionEventGroup, maps the
 * model name "ProducerModel" to the ProducerModel class, and binds ProductionService. The view and
 * pre-config steps are left empty.
 */
using FF.IOC;
using FF.Event;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MProduction.Domain;

namespace Assets.Src.SG.M.MProduction
{
	class ProductionModule:BasicModule
	{
		public ProductionModule ()
		{
		}

		protected override void DoConfigEvent (EventGroupBindHelper helper)
		{
			helper.Bind<ProductionEventGroup> ();
		}

		protected override void DoConfigItemModel (ItemModelBindHelper helper)
		{
			helper.Bind ("ProducerModel").To<ProducerModel> ();
		}

		protected override void DoConfigService (ServiceBindHelper helper)
		{
			helper.Bind<ProductionService> ();
		}

		protected override void DoConfigView (ViewBindHelper helper)
		{
		}

		protected override void DoPreConfig ()
		{
		}
	}
}
