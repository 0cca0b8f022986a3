/*
 * Registers the pay plan feature with the framework: its event group, its item model type under a
 * string key, its service, and two views, each with its presenter and view data.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPayPlan.Domain;
using Assets.Src.SG.M.MPayPlan.View;
using FF.Event;

namespace Assets.Src.SG.M.MPayPlan
{
    class PayPlanModule : BasicModule
    {
        public PayPlanModule()
        {
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<PayPlanEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("PayPlanModel").To<PayPlanModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<PayPlanService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // PAY_PLAN opens as a content view, while PAID_BACK below opens as a pop-up, which
            // matches PaidBackView deriving from BasicPopView.
            helper.BindViewCode("PAY_PLAN").To<PayPlanView, PayPlanPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<PayPlanViewData>();
            helper.BindViewCode("PAID_BACK").To<PaidBackView, PaidBackPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<PaidBackViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
