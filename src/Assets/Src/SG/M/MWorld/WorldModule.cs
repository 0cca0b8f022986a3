/*
 * Configures the world module for the framework. It registers the module's event group, its item
 * models under string keys, WorldService, and the view codes. Each view code is linked to a
 * view/presenter pair, a view type and a view data class.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MWorld.Domain;
using Assets.Src.SG.M.MWorld.View;
using Assets.Src.SG.M.MWorld.View.Capital;
using Assets.Src.SG.M.MWorld.View.RuinerInfo;

namespace Assets.Src.SG.M.MWorld
{
    class WorldModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<WorldEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Each model class is registered under a key equal to its class name.
            helper.Bind("MineModel").To<MineModel>();
            helper.Bind("CityModel").To<CityModel>();
            helper.Bind("CapitalModel").To<CapitalModel>();
            helper.Bind("QuestModel").To<QuestModel>();
            helper.Bind("CapitalGuardModel").To<CapitalGuardModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<WorldService>();
        }

        /// <summary>
        /// WORLD and CAPITAL are registered as UI_CONTENT views; every other code here is UI_POP. A
        /// new view needs its own code with all three settings.
        /// </summary>
        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("WORLD")
                  .To<WorldView, WorldPresenter>()
                  .ViewTypeTo(ViewType.UI_CONTENT)
                  .ViewDataWith<WorldViewData>();

            helper.BindViewCode("MINE_INFO")
                  .To<MineInfoView, MineInfoPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<MineInfoViewData>();

            helper.BindViewCode("MARK_INFO")
                  .To<MarkInfoView, MarkInfoPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<MarkInfoViewData>();

            helper.BindViewCode("CITY_STATION")
                  .To<CityStationView, CityStationPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<CityStationViewData>();

            helper.BindViewCode("BE_ROBBED")
                  .To<BeRobbedView, BeRobbedPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<BeRobbedViewData>();

            helper.BindViewCode("CAPITAL")
                  .To<CapitalView, CapitalPresenter>()
                  .ViewTypeTo(ViewType.UI_CONTENT)
                  .ViewDataWith<CapitalViewData>();

            helper.BindViewCode("CAPITAL_STATION_LIST")
                  .To<CapitalStationListView, CapitalStationListPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<CapitalStationListVD>();

            helper.BindViewCode("CAPITAL_ATTACK_LIST")
                  .To<CapitalAttackListView, CapitalAttackListPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<CapitalAttackListVD>();

            helper.BindViewCode("CAPITAL_ATTACKED")
                  .To<CapitalAttackedView, CapitalAttackedPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<CapitalAttackedViewData>();

            helper.BindViewCode("RUINER_INFO")
                  .To<RuinerInfoView, RuinerInfoPresenter>()
                  .ViewTypeTo(ViewType.UI_POP)
                  .ViewDataWith<RuinerInfoViewData>();
        }

        /// <summary>
        /// This module needs no pre-configuration, so the override is left empty.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
