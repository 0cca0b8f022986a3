/*
 * Holds the Battlefield given at construction and exposes it read-only, with no way to replace it.
 */
namespace Assets.Src.SG.M.MBattle.Playback
{
	using Assets.Src.SG.M.MBattle.Domain;
	using Assets.Src.SG.M.MBattle.Motion;

	public class PlaybackContext 
	{
		private	Battlefield 		mBattlefield;

		public PlaybackContext(Battlefield battlefield)
		{
			mBattlefield = battlefield;
		}

		public Battlefield Battlefield
		{get{return mBattlefield;}}
	}
}
