/*
 * Registers the role skill feature with the framework: the skill service, its event group, the
 * popup info view and the item model name, each in its own configuration hook that the base module
 * calls.
 */
using Assets.Src.Core;
using Assets.Src.Core.Framework;
using FF.IOC.Injection;
using Assets.Src.SG.M.MRoleSkill.Domain;

namespace Assets.Src.SG.M.MRoleSkill
{
    class RoleSkillModule : BasicModule
    {
        protected override void DoPreConfig()
        {
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<RoleSkillService>();
        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<RoleSkillEventGroup>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // The view code string is the key that pairs the popup view with its presenter and
            // view data type.
            helper.BindViewCode("ROLE_SKILL").
                To<RoleSkillInfoView, RoleSkillInfoPresenter>().
                ViewTypeTo(ViewType.UI_POP).
                ViewDataWith<RoleSkillInfoViewData>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            helper.Bind("RoleSkillModel").
                To<RoleSkillModel>();
        }
    }
}
