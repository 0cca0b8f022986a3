/*
 * Registers the timed-award module. It binds the time-award event group, the TimeAwardItemModel
 * config rows and TimeAwardService. The TIME_AWARD view code opens TimeAwardView with
 * TimeAwardPresenter as a UI pop-up that carries TimeAwardViewData.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTimeAward.Domain;
using Assets.Src.SG.M.MTimeAward.View;

namespace Assets.Src.SG.M.MTimeAward
{
    class TimeAwardModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<TimeAwardEventGroup>();
        }
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("TimeAwardItemModel").To<TimeAwardItemModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<TimeAwardService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode("TIME_AWARD").To<TimeAwardView, TimeAwardPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<TimeAwardViewData>();
        }

        protected override void DoPreConfig()
        {
        }
    }
}
