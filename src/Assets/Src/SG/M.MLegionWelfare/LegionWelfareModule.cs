/*
 * Registers the legion welfare feature with the framework. It binds the event group, the
 * LegionWelfareModel item model under the name "LegionWelfareModel" and LegionWelfareService. It
 * also binds four screens, each keyed by a view code and paired with a view class, a presenter and
 * a view data type. LEGION_WELFARE is registered as a content view, and the other three as
 * pop-ups.
 */
#region

using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegionWelfare.Domain;
using Assets.Src.SG.M.MLegionWelfare.View;

#endregion

namespace Assets.Src.SG.M.MLegionWelfare
{
    internal class LegionWelfareModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<LegionWelfareEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // The string is the name the item model is registered under, and is separate from the
            // class name.
            helper.Bind("LegionWelfareModel").To<LegionWelfareModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<LegionWelfareService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // The view code string is the key the view, presenter and view data are looked up by.
            helper.BindViewCode("LEGION_WELFARE").To<LegionWelfareView, LegionWelfarePresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<LegionWelfareViewData>();
            helper.BindViewCode("DAILY_WELFARE_INFO").To<DailyWelfareInfoView, DailyWelfareInfoPresenter>()
                .ViewTypeTo(ViewType.UI_POP).ViewDataWith<DailyWelfareInfoViewData>();
            helper.BindViewCode("BATTLE_WELFARE_ALLOCATION").To<BattleWelfareAllocationView,
                    BattleWelfareAllocationPresenter>().ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<BattleWelfareAllocationViewData>();
            helper.BindViewCode("LEGION_ACTIVE_RANK").To<LegionActiveRankView, LegionActiveRankPresenter>()
                .ViewTypeTo(ViewType.UI_POP).ViewDataWith<LegionActiveRankViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
