/*
 * Registers the capital war feature with the framework: its event group, its service, and three
 * view codes, each paired with a view, presenter and view data type.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCapitalWar.View;

namespace Assets.Src.SG.M.MCapitalWar
{
    internal class CapitalWarModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<CapitalWarEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {

        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<CapitalWarService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // CAPITAL_WAR and CAPITAL_WAR_READY open as content screens, while CAPITAL_WAR_INFO
            // further down opens as a popup.
            helper.BindViewCode("CAPITAL_WAR").To<CapitalWarView, CapitalWarPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<CapitalWarViewData>();

            helper.BindViewCode("CAPITAL_WAR_READY").To<CapitalWarReadyView, CapitalWarReadyPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<CapitalWarReadyViewData>();

            helper.BindViewCode("CAPITAL_WAR_INFO").To<CapitalWarInfoView, CapitalWarInfoPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<CapitalWarInfoViewData>();
        }

        protected override void DoPreConfig()
        {

        }
    }
}
