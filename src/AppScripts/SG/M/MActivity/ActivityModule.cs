/*
 * Registers the activity feature with the framework. It binds the item models by name, ties each
 * view code to a view, a presenter, a view type and a view data class, binds three services and
 * binds the activity event group. The framework calls the Do... overrides; this class only
 * declares the bindings.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MActivity.Domain;
using Assets.Src.SG.M.MActivity.Domain.Gift;
using Assets.Src.SG.M.MActivity.Domain.Notice;
using Assets.Src.SG.M.MActivity.Domain.OSActivity;
using Assets.Src.SG.M.MActivity.Domain.Roulette;
using Assets.Src.SG.M.MActivity.View;
using Assets.Src.SG.M.MActivity.View.OSActivity;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MActivity.View.Rank;
using Assets.Src.SG.M.MActivity.Domain.LimitTime;
using Assets.Src.SG.M.MActivity.Domain.Rank;
using Assets.Src.SG.M.MActivity.Domain.Switch;
using Assets.Src.SG.M.MActivity.Domain.SoldierDial;
using Assets.Src.SG.M.MActivity.View.SoldierDial;

namespace Assets.Src.SG.M.MActivity
{
    class ActivityModule : BasicModule
    {

        public ActivityModule()
        {

        }

        /// <summary>
        /// Nothing to set up before the bindings.
        /// </summary>
        protected override void DoPreConfig()
        {

        }

        /// <summary>
        /// Each string key is bound to its model type. The key text matches the class name in every
        /// binding here.
        /// </summary>
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("ActivityModel").To<ActivityModel>();
            helper.Bind("GiftBagModel").To<GiftBagModel>();
            helper.Bind("GiftModel").To<GiftModel>();
            helper.Bind("NoticeModel").To<NoticeModel>();
            helper.Bind("RouletteModel").To<RouletteModel>();
            helper.Bind("OSActivitySpecialsModel").To<OSActivitySpecialsModel>();
            helper.Bind("LimitTimeActivityModel").To<LimitTimeActivityModel>();
            helper.Bind("ACRankModel").To<ACRankModel>();
            helper.Bind("ActivitySwitchModel").To<ActivitySwitchModel>();
            helper.Bind("SoldierDialModel").To<SoldierDialModel>();

        }

        /// <summary>
        /// UI_CONTENT views and UI_POP views are both registered here. Some codes come from
        /// SGViewFacade constants, and others are plain strings.
        /// </summary>
        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode(SGViewFacade.ACTIVITY)
                  .To<ActivityView, ActivityPresenter>()
                  .ViewTypeTo(ViewType.UI_CONTENT)
                  .ViewDataWith<ActivityViewData>();

            // Plain string codes must match the code used when the view is opened; a typo there
            // would find no binding.
            helper.BindViewCode("OSACTIVITY")
                .To<OSActivityView, OSActivityPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<OSActivityViewData>();

            helper.BindViewCode("OSACTIVITY_BOX_AWARD")
                .To<OSActivityBoxAwardView, OSActivityBoxAwardPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<OSActivityBoxAwardViewData>();

            helper.BindViewCode("OSA_DAY_SEVEN_DETAIL")
                .To<OSActivityDetailView, OSActivityDetailPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<OSActivityDetailViewData>();
                
            // This code reuses ActivityPresenter and ActivityViewData from the ACTIVITY binding
            // with a different view class, ActivityPeriodView.
            helper.BindViewCode(SGViewFacade.ACTIVITY_PERIOD)
                  .To<ActivityPeriodView, ActivityPresenter>()
                  .ViewTypeTo(ViewType.UI_CONTENT)
                  .ViewDataWith<ActivityViewData>();
            helper.BindViewCode(SGViewFacade.ACTIVITY_POP_RANK)
                  .To<ActivityPopRankView, ActivityPopRankPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<ActivityPopRankViewData>();
            helper.BindViewCode(SGViewFacade.OSRANK)
                .To<OSRankView, OSRankPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<OSRankViewData>();
            // The soldier dial reward opens as a pop-up with its own view, presenter and data.
            helper.BindViewCode(SGViewFacade.SOLDIER_DIAL_REWARD)
               .To<ActivitySoldierDialRewardView, ActivitySoldierDialRewardPresenter>()
               .ViewTypeTo(ViewType.UI_POP)
               .ViewDataWith<ActivitySoldierDialRewardViewData>();
        }

        /// <summary>
        /// Only these three service types are bound here, with no name keys, unlike the models.
        /// </summary>
        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<ActivityService>();
            helper.Bind<OSActivityService>();
            helper.Bind<OSRankService>();
        }

        /// <summary>
        /// Registers ActivityEventGroup so its events are available to the module's services.
        /// </summary>
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<ActivityEventGroup>();
        }

    }
}
