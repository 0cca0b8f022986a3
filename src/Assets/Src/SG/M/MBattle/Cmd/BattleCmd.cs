/*
 * Battle command whose Exec runs as an enumerator of Yieldable steps against a PlaybackContext.
 */
using Assets.Src.SG.M.MBattle.Playback;
using FF.Worker;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Cmd
{
	public interface BattleCmd {

		IEnumerator<Yieldable> Exec(PlaybackContext context);
	}
}
