/*
 * Registers the escort feature with the framework: its event group, three item model classes, the
 * escort service and six screens. Each Do* hook receives a bind helper and records mappings on it.
 * Every screen binds a view code to a view class, a presenter, a display type and a view data
 * class.
 */
using Assets.Src.SG.M.MEscort.Domain;
using Assets.Src.SG.M.MEscort.View.Escort;
using Assets.Src.SG.M.MEscort.View.GainRecord;
using Assets.Src.SG.M.MEscort.View.Rob;
using Assets.Src.SG.M.MEscort.View.SelectCar;
using Assets.Src.SG.M.MEscort.View.SelectHelp;
using Assets.Src.SG.M.MEscort.View.SetHelp;
using Assets.Src.SG.System;
using Assets.Src.Core.Framework;
using Assets.Src.Core.Framework.Domain;

namespace Assets.Src.SG.M.MEscort
{
    /// <summary>
    /// 护送模块
    /// </summary>
    class EscortModule : BasicModule
    {
        /// <summary>
        /// 事件组绑定
        /// </summary>
        protected override void DoConfigEvent(EventGroupBindHelper helper)
        {
            // Registers EscortEventGroup, whose OnEscortChanged event carries the EscortService.
            helper.Bind<EscortEventGroup>();
        }

        /// <summary>
        /// 模型绑定
        /// </summary>
        protected override void DoConfigItemModel(ItemModelBindHelper helper)
        {
            // Maps each name string to its model class, so a lookup under "EscortCarModel"
            // produces an EscortCarModel; a name spelled differently has no mapping here.
            helper.Bind("EscortCarModel").To<EscortCarModel>();
            helper.Bind("EscortAgencyModel").To<EscortAgencyModel>();
            helper.Bind("EscortGainModel").To<EscortGainModel>();
        }

		/// <summary>
        /// 服务绑定
        /// </summary>
        protected override void DoConfigService(ServiceBindHelper helper)
        {
            // Binds EscortService, the type that EscortEventGroup.OnEscortChanged carries.
            helper.Bind<EscortService>();
        }

        /// <summary>
        /// 视图绑定
        /// </summary>
        protected override void DoConfigView(ViewBindHelper helper)
        {
            //主页面
            helper
                .BindViewCode(SGViewFacade.ESCORT)
                .To<EscortView, EscortPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EscortViewData>();
            //选车界面
            helper
                .BindViewCode(SGViewFacade.ESCORT_SELECT_CAR)
                .To<EscortSelectCarView, EscortSelectCarPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EscortSelectCarViewData>();
            //设置助力
            helper
                .BindViewCode(SGViewFacade.ESCORT_SET_HELP)
                .To<EscortSetHelpView, EscortSetHelpPresenter>().ViewTypeTo(ViewType.UI_POP)
                .ViewDataWith<EscortSetHelpViewData>();
            //选择助力
            helper
                .BindViewCode(SGViewFacade.ESCORT_SELECT_HELP)
                .To<EscortSelectHelpView, EscortSelectHelpPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EscortSelectHelpViewData>();
            //掠夺界面
            helper
                .BindViewCode(SGViewFacade.ESCORT_ROB)
                .To<EscortRobView, EscortRobPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EscortRobViewData>();
            //获得记录界面
            helper
                .BindViewCode(SGViewFacade.ESCORT_GAIN_RECORD)
                .To<EscortGainRecordView, EscortGainRecordPresenter>().ViewTypeTo(ViewType.UI_CONTENT)
                .ViewDataWith<EscortGainRecordViewData>();
        }

        /// <summary>
        /// 预配置数据
        /// </summary>
        protected override void DoPreConfig()
        {

        }
    }
}
