/*
 * Drives the player level-up content view. It remembers the level passed in at load. On entering
 * and on every player change, it fetches the upgrade content for that old level and for the
 * current level and hands both to the view data.
 */
using FF.IOC.Injection;
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MPlayer.Domain;
using FF.Event;
using Assets.Src.SG.M.MPlayer.View;
using Assets.Src.SG.System;
namespace Assets.Src.SG.M.MPlayer.View
{
	class PlayerUpgradeContentPresenter : Presenter
	{
		[Inject(false)]
		private PlayerEventGroup mPlayerEG;

		[Inject(false)]
		private PlayerService mPlayerService;

		[Inject(false)]
		private PlayerUpgradeContentViewData mViewData;

		[Inject(false)]
		private AudioService mAudioService;

		private int mOldLevel;

		public override void OnViewLoad (params object[] args)
		{
			// The first load argument must be the level as a boxed int; passing no arguments or
			// another type makes this throw.
			mOldLevel = (int)args[0];
			mPlayerEG.onPlayerChanged.AddHandler(OnPlayerChanged);
		}
		
		public override void OnViewUnload ()
		{
			// Removes the handler added in OnViewLoad, so player changes no longer refresh the
			// view data after unload.
			mPlayerEG.onPlayerChanged.RemoveHandler(OnPlayerChanged);
		}
		
		public override void OnViewEntered (params object[] args)
		{
			mAudioService.PlayAudio(SGAudioType.EFFECT_UI_RAISE_215);
			UpdateVD();
		}	

		private void OnPlayerChanged()
		{
			UpdateVD();
		}

		private void UpdateVD()
		{
			var newLevel = mPlayerService.Player.Level;
			var oldData = mPlayerService.GetUpgradeContent(mOldLevel);
			var newData = mPlayerService.GetUpgradeContent(newLevel);

			mViewData.UpdateContent(oldData, newData);
		}
	}
}
