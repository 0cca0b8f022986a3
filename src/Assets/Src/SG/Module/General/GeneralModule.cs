/*
 * Registers the general feature with the framework: one event group, four item models under string
 * keys, one service and four view codes. Each override gets a binding helper type nested in
 * BasicModule and only declares bindings, with no logic of its own.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MGeneral.Domain;
using Assets.Src.SG.M.MGeneral.View;

namespace Assets.Src.SG.M.MGeneral
{
    internal class GeneralModule : BasicModule
    {
        public GeneralModule()
        {
        }
        protected override void DoConfigEvent(BasicModule.EventGroupBindHelper helper)
        {
            // The event group is bound by type alone, with no string key.
            helper.Bind<GeneralEventGroup>();
        }
        protected override void DoConfigItemModel(BasicModule.ItemModelBindHelper helper)
        {
            // Each model gets its own distinct string key, so each key maps to exactly one model
            // type.
            helper.Bind("GeneralModel").To<GeneralModel>();
            helper.Bind("GeneralTreasureModel").To<GeneralTreasureModel>();
            helper.Bind("GeneralTreasurePlaceModel").To<GeneralTreasurePlaceModel>();
            helper.Bind("GeneralTrainQueueModel").To<GeneralTrainQueueModel>();
        }
        protected override void DoConfigService(BasicModule.ServiceBindHelper helper)
        {
            helper.Bind<GeneralService>();
        }
        protected override void DoConfigView(BasicModule.ViewBindHelper helper)
        {
            // 武将界面
            helper.BindViewCode("GENERAL").To<GeneralView, GeneralPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<GeneralViewData>();
            helper.BindViewCode("GENERAL_PROMOTE").To<GeneralPromoteView, GeneralPromotePresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<GeneralPromoteViewData>();
            // Of the four view codes, only GENERAL_CHIP is bound as UI_POP; the other three use
            // UI_CONTENT.
            helper.BindViewCode("GENERAL_CHIP").To<GeneralChipView, GeneralChipPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<GeneralChipViewData>();
            helper.BindViewCode("GENERAL_BOX").To<GeneralBoxView, GeneralBoxPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<GeneralBoxViewData>();
        }
        /// <summary>
        /// Left empty, so this module adds no pre-configuration step.
        /// </summary>
        protected override void DoPreConfig()
        {
        }
    }
}
