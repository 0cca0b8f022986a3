/*
 * Registers the grand council module with the framework: its event group, its service, and the
 * GRAND_COUNCIL view code wired to GrandCouncilView, GrandCouncilPresenter and
 * GrandCouncilViewData as UI content. The event group declares a single event that carries the
 * GrandCouncilProperty.
 */
using FF.IOC.Injection;
using Assets.Src.SG.M.MPlayer;
using FF.Event;
using Assets.Src.Core;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGrandCouncil.Domain;
using Assets.Src.SG.System;
using FF;
using Assets.Src.Core.Common;

namespace Assets.Src.SG.M.MGrandCouncil
{
	class GrandCouncilEventGroup: EventGroup
	{
		public readonly Event<GrandCouncilProperty> onGrandCouncilPropertyChanged;

		public GrandCouncilEventGroup()
		{
			// InitEvent assigns the readonly field through out, which the language allows only
			// inside the constructor.
			InitEvent(out onGrandCouncilPropertyChanged);
		}
	}

	class GrandCouncilModule: BasicModule
	{

		protected override void DoConfigEvent(EventGroupBindHelper helper)
		{
			helper.Bind<GrandCouncilEventGroup>();
		}

		protected override void DoConfigItemModel(ItemModelBindHelper helper)
		{
		}

		protected override void DoConfigService(ServiceBindHelper helper)
		{
			helper.Bind<GrandCouncilService>();
		}

		protected override void DoConfigView(ViewBindHelper helper)
		{
			{
				helper.BindViewCode("GRAND_COUNCIL")
					.To<MGrandCouncil.View.GrandCouncilView, MGrandCouncil.View.GrandCouncilPresenter>()
					.ViewTypeTo(Core.Framework.ViewType.UI_CONTENT)
					.ViewDataWith<MGrandCouncil.View.GrandCouncilViewData>();
			}
		}

		protected override void DoPreConfig()
		{
		}

	}
}
