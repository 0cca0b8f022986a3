/*
 * Registers the gain module with the framework. It binds the event group, maps the "GainModel"
 * item model name to GainModel, and registers GainService. It also binds view code "GAIN" to
 * GainView and GainPresenter as UI content backed by GainViewData.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGain.Domain;
using Assets.Src.SG.M.MGain.View;
using Assets.Src.SG.System;
using FF.IOC;
using UnityEngine;

namespace Assets.Src.SG.M.MGain {
    class GainModule : BasicModule {
        protected override void DoConfigEvent(EventGroupBindHelper helper) {
            helper.Bind<GainEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper) {
            helper.Bind("GainModel").To<GainModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper) {
            helper.Bind<GainService>();
        }

        protected override void DoConfigView(ViewBindHelper helper) {
            helper.BindViewCode("GAIN").To<GainView, GainPresenter>()
                  .ViewTypeTo(ViewType.UI_CONTENT)
                  .ViewDataWith<GainViewData>();
        }

        protected override void DoPreConfig() {
        }
    }
}
