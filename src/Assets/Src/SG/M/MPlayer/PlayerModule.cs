/*
 * Registers the player module's parts with the framework: the event group, three item model types
 * keyed by name, PlayerService and PowerService, and six view codes. Each view code is tied to a
 * view, a presenter, a view type and a view data class. Each override only declares bindings on
 * the helper it receives.
 */
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MPlayer
{
	internal class PlayerModule : BasicModule
	{
		protected override void DoConfigEvent(EventGroupBindHelper helper)
		{
			helper.Bind<PlayerEventGroup>();
		}

		protected override void DoConfigItemModel(ItemModelBindHelper helper)
		{
			// The string passed to Bind is the key under which each model class is registered, so
			// renaming a class does not change its key.
			helper.Bind("PlayerPrestigeLevelModel").To<Assets.Src.SG.M.MPlayer.Domain.Prestige.PlayerPrestigeLevelModel>();
			helper.Bind("OfficeModel").To<Assets.Src.SG.M.MPlayer.Domain.Office.OfficeModel>();
			helper.Bind("PlayerLeaderShipModel").To<Assets.Src.SG.M.MPlayer.Domain.LeaderShip.PlayerLeaderShipModel>();
		}

		protected override void DoConfigService(ServiceBindHelper helper)
		{
			helper.Bind<PlayerService>();
			helper.Bind<PowerService>();
		}

		protected override void DoConfigView(ViewBindHelper helper)
		{
			// Each view code maps to a view and presenter pair, a ViewType category such as
			// UI_CONTENT or UI_POP, and its view data class.
			helper.BindViewCode("PLAYER_INFO").To<Assets.Src.SG.M.MPlayer.View.PlayerInfoView, Assets.Src.SG.M.MPlayer.View.PlayerInfoPresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<Assets.Src.SG.M.MPlayer.View.PlayerInfoViewData>();
			helper.BindViewCode("PROSPERITY_INFO").To<Assets.Src.SG.M.MPlayer.View.Prosperity.PlayerProsperityView, Assets.Src.SG.M.MPlayer.View.Prosperity.PlayerProsperityPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<Assets.Src.SG.M.MPlayer.View.Prosperity.PlayerProsperityViewData>();
			helper.BindViewCode("PRESTIGE_INFO").To<Assets.Src.SG.M.MPlayer.View.Prestige.PlayerPrestigeView, Assets.Src.SG.M.MPlayer.View.Prestige.PlayerPrestigePresenter>().ViewTypeTo(ViewType.UI_CONTENT).ViewDataWith<Assets.Src.SG.M.MPlayer.View.Prestige.PlayerPrestigeViewData>();
			helper.BindViewCode("PEAKEDNESS_DATA_TIP").To<Assets.Src.SG.M.MPlayer.View.PeakednessDataTipView, Assets.Src.SG.M.MPlayer.View.PeakednessDataTipPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<Assets.Src.SG.M.MPlayer.View.PeakednessDataTipVD>();
			// POWER is the only view bound with ViewType.UI_INFO.
			helper.BindViewCode("POWER").To<Assets.Src.SG.M.MPlayer.View.Power.PowerView, Assets.Src.SG.M.MPlayer.View.Power.PowerPresenter>().ViewTypeTo(ViewType.UI_INFO).ViewDataWith<Assets.Src.SG.M.MPlayer.View.Power.PowerViewData>();
			helper.BindViewCode("PLAYER_UPGRADE_CONTENT").To<Assets.Src.SG.M.MPlayer.View.PlayerUpgradeContentView, Assets.Src.SG.M.MPlayer.View.PlayerUpgradeContentPresenter>().ViewTypeTo(ViewType.UI_POP).ViewDataWith<Assets.Src.SG.M.MPlayer.View.PlayerUpgradeContentViewData>();
		}

		protected override void DoPreConfig()
		{
		}
	}
}
