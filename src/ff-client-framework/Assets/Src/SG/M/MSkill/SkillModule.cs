/*
 * Registers the skill module's item models with the framework, mapping the model names
 * "SkillModel" and "BuffModel" to their classes; it configures no events, services or views.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MSkill
{
	class SkillModule : BasicModule
	{
		public SkillModule ()
		{
		}

		protected override void DoConfigEvent (EventGroupBindHelper helper)
		{
		}
		
		protected override void DoConfigItemModel (ItemModelBindHelper helper)
		{
			helper.Bind ("SkillModel").To<SkillModel> ();
			helper.Bind ("BuffModel").To<BuffModel> ();
		}

		protected override void DoConfigService (ServiceBindHelper helper)
		{
		}

		protected override void DoConfigView (ViewBindHelper helper)
		{
		}
		
		protected override void DoPreConfig ()
		{
		}
	}
}
