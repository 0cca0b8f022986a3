/*
 * Registers the legion tech module with the framework: its event group, LegionTechModel under the
 * name LegionTechModel, LegionTechService and two content views. LEGION_TECH and LEGION_TECH_INFO
 * each pair a view with its presenter and view data type.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegionTech.Domain;
using Assets.Src.SG.M.MLegionTech.View;

namespace Assets.Src.SG.M.MLegionTech
{
	internal class LegionTechModule : BasicModule
	{
		protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
		{
			helper.Bind<LegionTechEventGroup>();
		}
		protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
		{
			helper.Bind("LegionTechModel").To<LegionTechModel>();
		}
		protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
		{
			helper.Bind<LegionTechService>();
		}
		protected override void DoConfigView(BasicModule.ViewBindHelper helper)
		{
			helper.BindViewCode("LEGION_TECH").To<LegionTechView, LegionTechPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<LegionTechViewData>();
			helper.BindViewCode("LEGION_TECH_INFO").To<LegionTechInfoView, LegionTechInfoPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<LegionTechInfoViewData>();
		}
		/// <summary>
		/// This module has no pre-configuration step.
		/// </summary>
		protected override void DoPreConfig()
		{
		} 
	}
}
