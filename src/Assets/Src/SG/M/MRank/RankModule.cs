/*
 * Registers the rank module with the framework. It binds the event group, the RankModel and
 * RankAwardModel item configs under those names, the RankService, and the RANK view with its
 * presenter and view data as a UI content view. The pre-configuration step does nothing.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MRank.Domain;
using Assets.Src.SG.M.MRank.View;

namespace Assets.Src.SG.M.MRank
{
    class RankModule : BasicModule
    {
        public RankModule()
        {
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<RankEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("RankModel").To<RankModel>();
            helper.Bind("RankAwardModel").To<RankAwardModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<RankService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("RANK").To<RankView, RankPresenter>()
            .ViewTypeTo(ViewType.UI_CONTENT)
            .ViewDataWith<RankViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
