/*
 * Registers the staged activity event group and service with the framework. Item models and views
 * are left unconfigured, so these two bindings are the module's whole contribution.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MStagedActivity
{
	class StagedActivityModule: BasicModule
	{
		public StagedActivityModule ()
		{
		}

		protected override void DoConfigEvent (EventGroupBindHelper helper)
		{
			helper.Bind<StagedActivityEventGroup> ();
		}

		protected override void DoConfigItemModel (ItemModelBindHelper helper)
		{
		}

		protected override void DoConfigService (ServiceBindHelper helper)
		{
			helper.Bind<StagedActivityService>();
		}

		protected override void DoConfigView (ViewBindHelper helper)
		{
		}
		
		protected override void DoPreConfig ()
		{
		}
	}
}
