/*
 * Wires the help module into the framework. It registers the help and assistant-menu models by
 * key, binds the help view code to its view, presenter and view data as UI content, and binds the
 * assistant view code the same way as a popup. The pre-config, event and service hooks are empty.
 */
using UnityEngine;
using Assets.Src.Core.Framework;

using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MHelp.Domain;
using Assets.Src.SG.M.MHelp.View;
using Assets.Src.SG.M.MHelp.View.Assistant;
using Assets.Src.SG.M.MHelp.Domain.Assistant;

namespace  Assets.Src.SG.M.MHelp
{
	internal class HelpModule:BasicModule
	{
		public HelpModule()
		{
		
		}

	    #region M的使用方法
		protected override void DoPreConfig()
		{
			
		}

		protected override void DoConfigEvent(EventGroupBindHelper helper)
		{
		}

		protected override void DoConfigItemModel(ItemModelBindHelper helper)
		{
			helper.Bind("HelpModel").To <HelpModel>();
            helper.Bind("AssistantMenuModel").To<AssistantMenuModel>();
		}

		protected override void DoConfigService(ServiceBindHelper helper)
		{
		}

		protected override void DoConfigView(ViewBindHelper helper)
		{
			helper.BindViewCode(SGViewFacade.HELP).To<HelpView,HelpPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<HelpViewData>();
            helper.BindViewCode(SGViewFacade.ASSISTANT).To<AssistantView,AssistantPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<AssistantViewData>();

		}
	    #endregion
		
	}
}
