/*
 * Registers the grand council module with the framework: GrandCouncilService as its service, and
 * the GRAND_COUNCIL view code. The event, item model and pre-config hooks add nothing.
 */
namespace Assets.Src.SG.M.MGrandCouncil
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MGrandCouncil.View;

    class GrandCouncilModule : BasicModule
    {
        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
        }

        protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<GrandCouncilService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // GRAND_COUNCIL maps to GrandCouncilView with GrandCouncilPresenter, shown as UI
            // content and carrying GrandCouncilViewData.
            helper.BindViewCode("GRAND_COUNCIL").
                To<GrandCouncilView, GrandCouncilPresenter>().
                ViewTypeTo(ViewType.UI_CONTENT).
                ViewDataWith<GrandCouncilViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
