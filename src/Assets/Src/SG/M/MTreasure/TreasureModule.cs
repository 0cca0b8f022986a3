/*
 * Registers the treasure feature with the framework: its event group, TreasureBoxModel under the
 * "TreasureBoxModel" item-model key, TreasureService, and the TREASURE view. That view is bound as
 * UI content with its presenter and view data.
 */
using UnityEngine;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MTreasure.Domain;
using Assets.Src.SG.M.MTreasure.View;

namespace Assets.Src.SG.M.MTreasure {
    class TreasureModule : BasicModule {
        protected override void DoConfigEvent(EventGroupBindHelper helper) {
            helper.Bind<TreasureEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper) {
            // The string key maps config entries of that item type to this model class.
            helper.Bind("TreasureBoxModel").To<TreasureBoxModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper) {
            helper.Bind<TreasureService>();
        }

        protected override void DoConfigView(ViewBindHelper helper) {
            helper.BindViewCode("TREASURE")
                .To<TreasureView, TreasurePresenter>()
                .ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<TreasureViewData>();
        }

        protected override void DoPreConfig() {
        }
    }
}
