/*
 * Registers the home feature with the module framework. It binds the SystemEntryModel item model
 * under its string key and HomeService as its own service type. It also binds the HOME view code
 * to HomeView with HomePresenter, shown as UI content and backed by HomeViewData. The event and
 * pre-config hooks do nothing.
 */
using Assets.Src.Core.Framework;
using Assets.Src.Core.Common;
using Assets.Src.SG.M.MHome.View;
using Assets.Src.SG.M.MHome.Domain;

namespace Assets.Src.SG.M.MHome
{
    class HomeModule : BasicModule
    {

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {

        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("SystemEntryModel").To<SystemEntryModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<HomeService>().To<HomeService>();

        }

        protected override void DoPreConfig()
        {

        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("HOME")
                   .To<HomeView, HomePresenter>()
                   .ViewTypeTo(ViewType.UI_CONTENT)
                   .ViewDataWith<HomeViewData>();
        }
    }
}
