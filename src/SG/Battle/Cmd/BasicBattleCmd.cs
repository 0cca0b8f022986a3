/*
 * Base for battle playback commands. Exec runs the subclass's DoExec as its own job and yields
 * that job to the caller's worker.
 */
using Assets.Src.SG.M.MBattle.Playback;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Cmd
{
  public abstract class BasicBattleCmd : BattleCmd
  {
    protected abstract IEnumerator<Yieldable> DoExec(PlaybackContext context);

    public IEnumerator<Yieldable> Exec(PlaybackContext context)
    {
      yield return DoExec(context).RunAsJob();
    }
  }
}
