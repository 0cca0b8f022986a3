/*
 * Configures the shared module through the helpers passed to BasicModule's configuration steps. It
 * registers CommonEventGroup and maps each string view code to a view and presenter pair, a view
 * type and a view data class. It binds the ExpModel key to the ExpModel item model and registers
 * six services. Other views in this document depend on these bindings: NormalConfirmBoxView and
 * its presenter inject NormalConfirmBoxViewData and CommonService, both set up here.
 */
using Assets.Src.Core.Common;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MCommon.Desc;
using Assets.Src.SG.M.MCommon.Float;
using Assets.Src.SG.M.MCommon.GainGeneral.View;
using Assets.Src.SG.M.MCommon.GoodsUsed.View;
using Assets.Src.SG.M.MCommon.Lock.View;
using Assets.Src.SG.M.MCommon.Notice;
using Assets.Src.SG.M.MCommon.Notice.GameNotice;
using Assets.Src.SG.M.MCommon.OtherForm;
using Assets.Src.SG.M.MCommon.PlayerInfo;
using Assets.Src.SG.M.MCommon.Prompt;
using Assets.Src.SG.M.MCommon.Report;
using Assets.Src.SG.M.MCommon.Report.View.Detect;
using Assets.Src.SG.M.MCommon.Report.View.Rob;
using Assets.Src.SG.M.MCommon.ScrollView;
using Assets.Src.SG.M.MCommon.Tips.View;
using Assets.Src.SG.M.MCommon.Upgrade.View;
using Assets.Src.SG.M.MCommon.Base.Domain;
using Assets.Src.SG.M.MCommon.SelfAdaptionDesc.View;
using Assets.Src.SG.M.MCommon.ConfirmBox;
using Assets.Src.SG.M.MCommon.Produce.View;
using Assets.Src.SG.System;
using Assets.Src.SG.System.Visual;
using Assets.Src.SG.M.MCommon.Tips;

namespace Assets.Src.SG.M.MCommon
{
	/// <summary>
	/// 公用模块类。该模块作为一个集合，集合了被其他模块频繁使用的功能，直接作为一个基础模块来加载。
	/// 注：碰上一块业务量较大的公用功能时，可以单独开新模块。
	/// </summary>
	class CommonModule : BasicModule
	{
		/// <summary>
		/// Registers CommonEventGroup, whose constructor creates the onSelectPlayer event.
		/// </summary>
		protected override void DoConfigEvent ( EventGroupBindHelper helper )
		{
			helper.Bind<CommonEventGroup>();
		}

		/// <summary>
		/// Every code is bound once, and the view types used are UI_POP, UI_INFO and UI_CONTENT.
		/// For example, NORMAL_CONFIRM_BOX is a UI_POP backed by NormalConfirmBoxViewData, while
		/// FLOAT is a UI_INFO backed by FloatViewData.
		/// </summary>
		protected override void DoConfigView ( ViewBindHelper helper )
		{
			// NormalConfirmBoxView reads its open arguments by position in DoPopLoad, so anything
			// opening this code must pass them in that layout.
			helper.BindViewCode( "NORMAL_CONFIRM_BOX" )
				.To<NormalConfirmBoxView, NormalConfirmBoxPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<NormalConfirmBoxViewData>();
			helper.BindViewCode( "COMMON_DESC" )
				.To<CommonDescView, CommonDescPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<CommonDescViewData>();
			helper.BindViewCode( "COMMON_OPERATION_PROMPT" )
				.To<CommonOperationPromptView, CommonOperationPromptPresenter>().ViewTypeTo( ViewType.UI_INFO )
				.ViewDataWith<CommonOperationPromptViewData>();
			helper.BindViewCode( "SPEED_UP" )
				.To<SpeedUpView, SpeedUpPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<SpeedUpViewData>();
			helper.BindViewCode( "COMMON_PLAYER_INFO" )
				.To<CommonPlayerInfoView, CommonPlayerInfoPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<CommonPlayerInfoViewData>();
			helper.BindViewCode( "MORE_GOODS_USED" )
				.To<MoreGoodsUsedView, MoreGoodsUsedPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<MoreGoodsUsedViewData>();
			helper.BindViewCode( "FLOAT" )
				.To<FloatView, FloatPresenter>().ViewTypeTo( ViewType.UI_INFO )
				.ViewDataWith<FloatViewData>();
			// The rob and detect report views both use ReportViewData as their data class instead
			// of separate classes.
			helper.BindViewCode( "ROB_BATTLE_REPORT" )
				.To<RobBattleReportView, RobBattleReportPresenter>()
				.ViewTypeTo( ViewType.UI_CONTENT ).ViewDataWith<ReportViewData>();
			helper.BindViewCode( "DETECT_REPORT" )
				.To<DetectReportView, DetectReportPresenter>()
				.ViewTypeTo( ViewType.UI_CONTENT ).ViewDataWith<ReportViewData>();
			helper.BindViewCode( "PLAYER_UPGRADE_EFFECT" )
				.To<PlayerUpgradeEffectView, PlayerUpgradeEffectPresenter>()
				.ViewTypeTo( ViewType.UI_INFO ).ViewDataWith<PlayerUpgradeEffectViewData>();
			helper.BindViewCode( "COMMON_TIPS" )
				.To<CommonTipsView, CommonTipsPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<CommonTipsViewData>();
			helper.BindViewCode( "COMMON_SA_DESC" )
				.To<CommonSADescView, CommonSADescPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<CommonSADescVD>();
			helper.BindViewCode( "SYSTEM_NOTICE" )
				.To<SystemNoticeView, SystemNoticePresenter>().ViewTypeTo( ViewType.UI_INFO )
				.ViewDataWith<SystemNoticeViewData>();
			helper.BindViewCode(  "GAME_NOTICE" )
				.To<GameNoticeView, GameNoticePresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<GameNoticeViewData>();
			helper.BindViewCode(  "OTHER_FORM" )
				.To<OtherPlayerFormView, OtherPlayerFormPresenter>().ViewTypeTo( ViewType.UI_CONTENT )
				.ViewDataWith<OtherPlayerFormViewData>();
			helper.BindViewCode(  "GAIN_GENERAL" )
				.To<CommonGainGeneralView, CommonGainGeneralPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<CommonGainGeneralViewData>();
			helper.BindViewCode(  "COMMON_LOCK" )
				.To<CommonLockView, CommonLockPresenter>().ViewTypeTo( ViewType.UI_POP )
				.ViewDataWith<CommonLockViewData>();
		}

		/// <summary>
		/// Item models are bound by string key, and here the key ExpModel maps to the ExpModel
		/// type.
		/// </summary>
		protected override void DoConfigItemModel ( ItemModelBindHelper helper )
		{
			helper.Bind( "ExpModel" ).To<ExpModel>();
		}

		protected override void DoConfigService ( ServiceBindHelper helper )
		{
			// CommonService, registered below, holds the confirm box not-prompt flags that the
			// confirm box presenter and view inject.
			helper.Bind<ReportService>();
			helper.Bind<FloatService>();
			helper.Bind<GainFloatService>();
			helper.Bind<ErrorCodeService>();
			helper.Bind<TipsService>();
			helper.Bind<CommonService>();
		}

		protected override void DoPreConfig ()
		{
		}
	}
}
