/*
 * Registers the troop module's parts with the framework: its event group, the item model bound to
 * the string key PlayerTroopsModel, the TroopService, and four view codes. Each view code is tied
 * to a view class, presenter, view type and view-data class. TROOP and TROOP_NO_ANIME map to the
 * same view, presenter and data and differ only in code. The soldier-select screen opens as a
 * pop-up, while the other three are content views.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MProduction;

namespace Assets.Src.SG.M.MTroop
{
    //兵团模块
    class TroopModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<TroopEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The key is a literal string, so renaming the Domain class leaves the key unchanged.
            helper.Bind("PlayerTroopsModel").To<Domain.PlayerTroopsModel>();
        }

        //配置服务层
        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<TroopService>();
        }

        //配置视图
        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("TROOP")
                .To<View.TroopView, View.TroopPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<View.TroopViewData>();

            helper.BindViewCode("TROOP_NO_ANIME").To<View.TroopView, View.TroopPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<View.TroopViewData>();


            // The code is spelled SOLIDER here, and anything opening this pop-up must use that
            // exact spelling.
            helper.BindViewCode("TROOP_SOLIDER_SELECT")
                .To<View.TroopSoldierSelectView, View.TroopFighterSelectPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<View.TroopSoldierSelectVD>();
            helper.BindViewCode("TROOP_DETAILS")
                .To<View.TroopDetailsView, View.TroopDetailsPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<View.TroopDetailsViewData>();
        }

        /// <summary>
        /// No pre-configuration step is needed, so the override is empty.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
