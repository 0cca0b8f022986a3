/*
 * Registers the legion campaign module's parts with the framework through the Bind helpers: its
 * event group, two config models mapped from name strings, its service, and one view.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegionCampaign.Domain;
using Assets.Src.SG.M.MLegionCampaign.View;

namespace Assets.Src.SG.M.MLegionCampaign
{
    class LegionCampaignModule : BasicModule
    {
        public LegionCampaignModule()
        {
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<LegionCampaignEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Each string key is the model class's own name.
            helper.Bind("LegCampChapterModel").To<LegCampChapterModel>();
            helper.Bind("LegCampLevelsModel").To<LegCampLevelsModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<LegionCampaignService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // The view, presenter and view data types are all chained onto the one view code
            // LEGION_CAMPAIGN.
            helper.BindViewCode("LEGION_CAMPAIGN").To<LegionCampaignView, LegionCampaignPresenter>()
            .ViewTypeTo(ViewType.UI_CONTENT)
            .ViewDataWith<LegionCampaignViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
