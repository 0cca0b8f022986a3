/*
 * Registers the equipment draw feature with the module framework: it binds DrawEquipService as a
 * service and maps two view codes to their view, presenter and view data types, both shown as UI
 * content. No events or item models are configured.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MDrawEquip.View;

namespace Assets.Src.SG.M.MDrawEquip {
    class DrawEquipModule : BasicModule {
    
    
        protected override void DoConfigEvent(EventGroupBindHelper helper) {
        }
        
        protected override void DoConfigItemModel(ItemModelBindHelper helper) {
        }
        
        protected override void DoConfigService(ServiceBindHelper helper) {
            helper.Bind<DrawEquipService>();
        }
        
        protected override void DoConfigView(ViewBindHelper helper) {
            helper.BindViewCode("DRAW_EQUIP").To<DrawEquipView, DrawEquipPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<DrawEquipViewData>();
            helper.BindViewCode("DRAW_EQUIP_REWARD").To<DrawEquipRewardView, DrawEquipRewardPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<DrawEquipRewardViewData>();
        }
        
        protected override void DoPreConfig() {
        }
    }
}
