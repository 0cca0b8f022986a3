/*
 * Closes the loading view once onLoadingClosed fires on the shared battle event group, which
 * BattlePresenter does after loading its battle. The handler is attached on activation and removed
 * on deactivation.
 */
namespace Assets.Src.SG.M.MBattle.View
{
	using Assets.Src.Core.Framework;
	using Assets.Src.SG.M.MBattle.Domain;
	using Assets.Src.SG.Server.DTO;
	using Assets.Src.SG.System;
	using Assets.Src.SG.M.MBattle.Domain.Info;
	using Assets.Src.Core.Common;
	using FF.IOC.Injection;

	internal class BattleLoadingPresenter:Presenter
	{

		[Inject(false)]
		private BattleEventGroup		mBEG;

		public BattleLoadingPresenter()
		{
			
		}

		public override void OnViewActivated()
		{	
			mBEG.onLoadingClosed.AddHandler(OnLoadingClosedHandler);
		}
		public override void OnViewDeactivate()
		{
			mBEG.onLoadingClosed.RemoveHandler(OnLoadingClosedHandler);
		}

		private void OnLoadingClosedHandler()
		{
			CloseView();
		}
	}
}
