/*
 * Battle motion with a BattleMotionType, executed through a commander against a playback context.
 */
using Assets.Src.SG.M.MBattle.Playback;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MBattle.Motion
{
	public interface BattleMotion {
		BattleMotionType Type { get; }
		void Exec (BattleCommander commander, PlaybackContext context);
	}
}
