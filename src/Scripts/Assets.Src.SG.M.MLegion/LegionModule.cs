/*
 * Registers the legion module's parts with the framework through the Do* overrides: the
 * LegionEventGroup, the member item model under the name "LegionMemberModel", LegionService, and
 * nine view codes, each tied to a view and presenter pair with a view type and, for all but one, a
 * view data type. Code strings here must match the ones callers use to open a view.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MLegion.Domain;
using Assets.Src.SG.M.MLegion.View;

using LegionMemberModel = Assets.Src.SG.M.MLegion.Domain.LegionMemberModel;

namespace Assets.Src.SG.M.MLegion
{
    class LegionModule : BasicModule
    {
        public LegionModule()
        {

        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<LegionEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Only the member model is bound by name here; LegionModel is not bound in this
            // module.
            helper.Bind("LegionMemberModel").To<LegionMemberModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<LegionService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // The first three codes are UI_CONTENT views; every later code uses UI_POP.
            helper.BindViewCode("LEGION_CREATE").To<LegionCreateView, LegionCreatePresenter>()
            .ViewTypeTo(ViewType.UI_CONTENT)
            .ViewDataWith<LegionCreateViewData>();

            helper.BindViewCode("LEGION_SHOP").To<LegionShopView, LegionShopPresenter>()
            .ViewTypeTo(ViewType.UI_CONTENT)
            .ViewDataWith<LegionShopViewData>();

            helper.BindViewCode("LEGION").To<LegionView, LegionPresenter>()
            .ViewTypeTo(ViewType.UI_CONTENT)
            .ViewDataWith<LegionViewData>();

            helper.BindViewCode("LEGION_CHECK").To<LegionCheckView, LegionCheckPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<LegionCheckViewData>();

            helper.BindViewCode("LEGION_MEMBER_CHECK").To<LegionMemberCheckView, LegionMemberCheckPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<LegionMemberCheckViewData>();

            // The code string is spelled LEGION_DIMISS; callers must use this exact spelling to
            // reach LegionDismissView.
            helper.BindViewCode("LEGION_DIMISS").To<LegionDismissView, LegionDismissPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<LegionDismissViewData>();

            helper.BindViewCode("LEGION_SETTING").To<LegionSettingView, LegionSettingPresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<LegionSettingViewData>();

            helper.BindViewCode("LEGION_ARRANGE").To<LegionArrangeView, LegionArrangePresenter>()
            .ViewTypeTo(ViewType.UI_POP)
            .ViewDataWith<LegionArrangeViewData>();

            // The only binding without ViewDataWith, so this view has no view data type.
            helper.BindViewCode("LEGION_INTRODUCTION").To<LegionIntroductionView, LegionIntroductionPresenter>()
            .ViewTypeTo(ViewType.UI_POP);
        }

        /// <summary>
        /// Empty: the module needs no setup before its bindings.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
