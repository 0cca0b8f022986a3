/*
 * Registers the novice packs feature: the service that opens and claims the pack, and the
 * NOVICEPACKS view code. That code is chained in one binding to its view, presenter, pop-up view
 * type and view data type, so changing any part of the feature means editing this single chain.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MNovicePacks.View;

namespace Assets.Src.SG.M.MNovicePacks
{
    class NovicePacksModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<NovicePacksService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("NOVICEPACKS")
                .To<NovicePacksView, NovicePacksPresenter>()
                .ViewTypeTo(ViewType.UI_POP).ViewDataWith<NovicePacksViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
