/*
 * Registers the mission module with the framework. It binds the event group, maps model name
 * strings to model classes, registers MissionService, and binds four view codes, each with a view,
 * presenter, view type and view data class.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MMission.Domain;
using Assets.Src.SG.M.MMission.View;

namespace Assets.Src.SG.M.MMission
{
    class MissionModule : BasicModule
    {

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<MissionEventGroup>();
        }

        /// <summary>
        /// Each key is spelled exactly as the class it is bound to, LogionGoal entries included.
        /// </summary>
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("LegionAMissionModel").To<LegionAMissionModel>();
            helper.Bind("MainMissionModel").To<MainMissionModel>();
            helper.Bind("WeeklyMissionModel").To<WeeklyMissionModel>();
            helper.Bind("DailyMissionModel").To<DailyMissionModel>();
            helper.Bind("AchievementMissionModel").To<AchievementMissionModel>();
            helper.Bind("MissionPackModel").To<MissionPackModel>();
            helper.Bind("DefaultMissionModel").To<DefaultMissionModel>();
            helper.Bind("TimeLimitedMissionModel").To<TimeLimitedMissionModel>();
            helper.Bind("TimeLimitMissionPackModel").To<TimeLimitMissionPackModel>();
            helper.Bind("PeriodMissionModel").To<PeriodMissionModel>();
            helper.Bind("PeriodMissionPackModel").To<PeriodMissionPackModel>();
            helper.Bind("LogionGoalMissionModel").To<LogionGoalMissionModel>();
            helper.Bind("LogionGoalMissionPackModel").To<LogionGoalMissionPackModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<MissionService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // MISSION is the one content view; the other three codes open as pop-ups.
            helper.BindViewCode("MISSION")
                .To<MissionView, MissionPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<MissionViewData>();

            helper.BindViewCode("MISSION_TIP")
                .To<MissionTipView, MissionTipPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<MissionTipViewData>();

            // Daily progress popup, whose view closes through the float layer.
            helper.BindViewCode("DAILY_PRO_MISSION_AWARD")
                .To<DailyProMissionView, DailyProMissionPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<DailyProMissionViewData>();


            // Achievement award popup, whose view closes through the main layer.
            helper.BindViewCode("ACH_AWARD_MISSION")
                .To<AchAwardMissionView, AchAwardMissionPresenter>()
                .ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<AchAwardMissionViewData>();
        }

        /// <summary>
        /// Left empty: the module does no pre-configuration.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
