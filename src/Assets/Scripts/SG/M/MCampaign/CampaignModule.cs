/*
 * Registers the campaign module's parts with the framework. It binds the CampaignEventGroup, maps
 * three model names to their model classes, and binds CampaignService to itself. It also ties the
 * view code "CAMPAIGN" to CampaignView and CampaignPresenter as a UI_CONTENT view using
 * CampaignViewData.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCampaign.Domain;
namespace Assets.Src.SG.M.MCampaign
{
    class CampaignModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<CampaignEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Each string key is bound to the model class of the same name.
            helper.Bind("CampaignChapterModel").To<CampaignChapterModel>();
            helper.Bind("CampaignLevelModel").To<CampaignLevelModel>();
            helper.Bind("CampaignLevelPosModel").To<CampaignLevelPosModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<CampaignService>().To<CampaignService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("CAMPAIGN")
                .To<CampaignView, CampaignPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<CampaignViewData>();
        }


        /// <summary>
        /// Left empty: the module does nothing before its binding steps.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
