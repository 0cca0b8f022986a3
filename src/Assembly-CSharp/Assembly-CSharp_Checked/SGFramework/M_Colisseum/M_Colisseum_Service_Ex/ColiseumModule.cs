/*
 * Registers the coliseum feature with the framework. It binds the event group, binds the
 * ColiseumModel item model under a string key, and registers ColiseumService. It also ties five
 * screens to view codes on SGViewFacade, giving each a view class, a presenter, a view data type
 * and the UI_CONTENT view type. The framework calls these configuration hooks; nothing here runs
 * coliseum logic.
 */
using Assets.Src.SG.M.MColiseum;
using Assets.Src.SG.M.MColiseum.Domain;
using Assets.Src.SG.M.MColiseum.View;
using Assets.Src.SG.M.MColiseum.View.Record;
using Assets.Src.SG.M.MColiseum.View.Report;
using Assets.Src.SG.M.MColiseum.View.Reward;
using Assets.Src.SG.M.MColiseum.View.Shop;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MColiseum
{
    class ColiseumModule : BasicModule
    {
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            helper.Bind<ColiseumEventGroup>();
        }

        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Binds the key ColiseumModel to the ColiseumModel type; ColiseumService.Start later
            // asks the item service for a ColiseumModel by item ID.
            helper.Bind("ColiseumModel").To<ColiseumModel>();
        }

        protected override void DoConfigService(ServiceBindHelper helper)
        {
            helper.Bind<ColiseumService>();
        }

        protected override void DoConfigView(ViewBindHelper helper)
        {
            helper.BindViewCode(SGViewFacade.COLISEUM).To<ColiseumView, ColiseumPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<ColiseumViewData>();

            helper.BindViewCode(SGViewFacade.COLISEUM_REWARD).To<ColiseumRewardView, ColiseumRewardPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<ColiseumRewardViewData>();

            helper.BindViewCode(SGViewFacade.COLISEUM_SHOP).To<ColiseumShopView, ColiseumShopPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<ColiseumShopViewData>();
            
            helper.BindViewCode(SGViewFacade.COLISEUM_REPORT).To<ColiseumReportView, ColiseumReportPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<ColiseumReportViewData>();

            helper.BindViewCode(SGViewFacade.COLISEUM_RECORD).To<ColiseumRecordView, ColiseumRecordPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<ColiseumRecordViewData>();

        }

        protected override void DoPreConfig()
        {

        }
    }
}
