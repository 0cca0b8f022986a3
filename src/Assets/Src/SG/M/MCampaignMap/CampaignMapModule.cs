/*
 * Registers the campaign-map module's views with the framework. Each view code is tied to a view
 * class, a presenter class, a view type and a view-data type. The map view is UI_CONTENT. The
 * challenge, hang-up and reward views are UI_POP. The event, item-model, service and pre-config
 * hooks add nothing.
 */
namespace Assets.Src.SG.M.MCampaignMap
{
    using Assets.Src.Core.Framework;
    using Assets.Src.SG.M.MCampaignMap.Challenge;
    using Assets.Src.SG.M.MCampaignMap.HangUp;
    using Assets.Src.SG.M.MCampaignMap.Map;
    using Assets.Src.SG.M.MCampaignMap.Reward;

    internal class CampaignMapModule : BasicModule
    {
        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
        }

        protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
        {
        }

        protected override void DoConfigView(BasicModule.ViewBindHelper helper)
        {
            // These code strings are what callers use to open a view; the bound ViewData type is
            // the one injected into that view's presenter and view.
            helper.BindViewCode("CAMPAIGN_MAP").To<CampaignMapView, CampaignMapPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<CampaignMapViewData>();
            helper.BindViewCode("CAMPAIGN_MAP_CHALLENGE").To<CampaignMapChallengeView, CampaignMapChallengePresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<CampaignMapChallengeViewData>();
            helper.BindViewCode("CAMPAIGN_HANG_UP").To<CampaignHangUpView, CampaignHangUpPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<CampaignHangUpViewData>();
            helper.BindViewCode("CAMPAIGN_REWARD").To<CampaignRewardView, CampaignRewardPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<CampaignRewardViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
