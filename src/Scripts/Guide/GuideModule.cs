/*
 * Registers the guide module's event group, the group and step model types under string names,
 * GuideService, and five views in the guide view type. DoPreConfig separately binds one empty
 * GuideCmdModel as a singleton in a local injection module.
 */
using Assets.Src.SG.M.MGuide.Domain;
using FF.IOC;
using FF.IOC.Binding;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGuide.View;
using Assets.Src.SG.M.MCommon.ConfirmBox;

namespace Assets.Src.SG.M.MGuide
{
    internal class GuideModule : BasicModule
    {
        public GuideModule()
        {

        }

        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<GuideEventGroup>();
        }
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // These strings map model names to the two types, so they must match the names used
            // wherever models are resolved.
            helper.Bind("GuideGroupModel")
                .To<GuideGroupModel>();
            helper.Bind("GuideStepModel")
                .To<GuideStepModel>();
        }
        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<GuideService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            // Each view code maps a view and presenter pair to UI_GUIDE; the view codes that
            // OpenUICmd passes resolve against bindings like these.
            helper.BindViewCode("GUIDE_BLACK_CURTAIN")
                .To<GuideBlackCurtainView, GuideBlackCurtainPresenter>()
                .ViewTypeTo(ViewType.UI_GUIDE);

            helper.BindViewCode("GUIDE_SKIP")
                .To<GuideSkipView, GuideSkipPresenter>()
                .ViewTypeTo(ViewType.UI_GUIDE);

            helper.BindViewCode("GUIDE_ASSISTANT")
                .To<GuideAssistantView, GuideAssistantPresenter>()
                .ViewTypeTo(ViewType.UI_GUIDE)
                .ViewDataWith<GuideAssistantViewData>();

            helper.BindViewCode("GUIDE_FOCUS")
                .To<GuideFocusView, GuideFocusPresenter>()
                .ViewTypeTo(ViewType.UI_GUIDE)
                .ViewDataWith<GuideFocusViewData>();

            // TOP_CONFIRM reuses the common confirm box view and presenter, placed in the guide
            // view type.
            helper.BindViewCode("TOP_CONFIRM")
                .To<NormalConfirmBoxView, NormalConfirmBoxPresenter>()
                .ViewTypeTo(ViewType.UI_GUIDE)
                .ViewDataWith<NormalConfirmBoxViewData>();
        }

        protected override void DoPreConfig()
        {
            var guideCfg = IOCModule.Create();
            // One new, empty GuideCmdModel is shared by every injection resolved through this
            // module.
            guideCfg.Bind<GuideCmdModel>().ToObject(new GuideCmdModel()).In(BindingScope.SINGLETON);
            LocalInject.AddModule(guideCfg, true);
        }
    }
}
