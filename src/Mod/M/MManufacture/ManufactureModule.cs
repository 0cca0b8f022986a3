/*
 * Registers the manufacture module with the framework. It binds ManufactureService and two view
 * codes, each tying a view to its presenter, view type and view data class. The event, item-model
 * and pre-config hooks bind nothing.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MManufacture.View;


namespace Assets.Src.SG.M.MManufacture
{
    class ManufactureModule : BasicModule
    {
        #region DoConfigEvent
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {

        }
        #endregion

        #region DoConfigItemModel
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }
        #endregion

        #region DoConfigService
        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<ManufactureService>();
        }
        #endregion

        #region DoConfigView
        protected override void DoConfigView(ViewBindHelper helper)
        {
            // Views are opened by these exact code strings. The main view is content-type UI.
            helper.BindViewCode("MANUFATURE").To<ManufactureView, ManufacturePresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<ManufactureViewData>();
            // The produce view is a pop-up with its own view data class.
            helper.BindViewCode("MANUFATURE_PRODUCE").To<ManufactureProduceView, ManufactureProducePresenter>()
                .ViewTypeTo(ViewType.UI_POP).ViewDataWith<ManufactureProduceVD>();
        }
        #endregion

        protected override void DoPreConfig()
        {

        }
    }
}
