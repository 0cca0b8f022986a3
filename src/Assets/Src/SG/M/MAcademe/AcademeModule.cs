/*
 * Wires the academy feature into the framework through BasicModule's configuration hooks. It
 * registers AcademeEventGroup, maps the item model name "AcademeTechnologyModel" to its class and
 * registers AcademeService. It also binds two view codes to their view, presenter, view type and
 * view data classes; DoPreConfig does nothing.
 */
using Assets.Src.SG.M.MAcademe.Domain;
using Assets.Src.SG.M.MAcademe.View;

namespace Assets.Src.SG.M.MAcademe {
    internal class AcademeModule : Assets.Src.Core.Framework.BasicModule {
        public AcademeModule() { }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<AcademeEventGroup>();
        }

        // 配置ItemModel
        protected override void DoConfigItemModel(ItemModelBindHelper helper) {
            helper.Bind("AcademeTechnologyModel").To<AcademeTechnologyModel>();
        }

        // 配置服务
        protected override void DoConfigService(ServiceBindHelper helper) {
            helper.Bind<AcademeService>();
        }

        // 配置窗口
        protected override void DoConfigView(ViewBindHelper helper) {
            // The main academy screen is bound as UI_CONTENT, while the technology info window
            // bound next is a UI_POP pop-up.
            helper.BindViewCode("ACADEME").
                To<AcademeView, AcademePresenter>().
                ViewTypeTo(Assets.Src.Core.Framework.ViewType.UI_CONTENT).ViewDataWith<AcademeViewData>();

            helper.BindViewCode("ACADEME_TECHNOLOGY_INFO").
                To<AcademeTechInfoView, AcademeTechInfoPresenter>().
                ViewTypeTo(Assets.Src.Core.Framework.ViewType.UI_POP).ViewDataWith<AcademeTechInfoViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
