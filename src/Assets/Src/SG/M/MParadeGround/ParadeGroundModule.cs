/*
 * Registers the parade-ground feature with the module framework. The pre-config, event and
 * item-model steps are left empty. The view step ties the "PARADE_GROUND" view code to
 * ParadeGroundView, ParadeGroundPresenter and ParadeGroundViewData as UI content. The service step
 * binds ParadeGroundService.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MParadeGround.View;

namespace Assets.Src.SG.M.MParadeGround
{
    /// <summary>
    /// 校场
    /// </summary>
    class ParadeGroundModule : BasicModule
    {
        protected override void DoPreConfig()
        {
        }

        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
        }

        protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
        {
        }

        protected override void DoConfigView(BasicModule.ViewBindHelper helper)
        {
            // The view code string is the key that links the view, presenter and view data bound
            // below, so all three are found together under it.
            helper.BindViewCode("PARADE_GROUND")
                .To<ParadeGroundView, ParadeGroundPresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<ParadeGroundViewData>()
                ;
        }

        protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
        {
            helper.Bind<ParadeGroundService>();
        }

    }
}
