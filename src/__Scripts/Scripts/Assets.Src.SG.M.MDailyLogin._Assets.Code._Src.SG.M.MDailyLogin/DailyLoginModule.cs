/*
 * Configures the daily login module. It binds the event group and the service, binds
 * LoginAwardModel under the string name "LoginAwardModel", and binds the DAILY_LOGIN view code as
 * a pop-up with its view, presenter and view data.
 */
namespace Assets.Src.SG.M.MDailyLogin{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MDailyLogin.View;
    using Assets.Src.SG.M.MDailyLogin.Domain;

    class DailyLoginModule : BasicModule{

        protected override void DoConfigEvent(EventGroupBindHelper helper){
            helper.Bind<DailyLoginEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper){
            // The item model is bound by a string name rather than only by type.
            helper.Bind("LoginAwardModel").To<LoginAwardModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper){
            helper.Bind<DailyLoginService>();
        }

        protected override void DoConfigView(ViewBindHelper helper){
            helper.BindViewCode("DAILY_LOGIN").To<DailyLoginView, DailyLoginPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<DailyLoginViewData>();
        }
        protected override void DoPreConfig(){
        }
    }
}
