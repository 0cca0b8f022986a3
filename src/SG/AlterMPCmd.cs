/*
 * Replays an MP change during battle playback. Create stores the battler ID, the change amount and
 * an MP value. DoExec finds the battler in the context's Battlefield and applies the change.
 */
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Playback;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Cmd
{
  public class AlterMPCmd : BasicBattleCmd
  {
    private int mBattlerID;
    private int mAlterMP;
    private int mMP;

    private AlterMPCmd() { }

    public static AlterMPCmd Create(int battlerID, int alterMP, int mp)
    {
      AlterMPCmd cmd = new AlterMPCmd();
      cmd.mBattlerID = battlerID;
      cmd.mAlterMP = alterMP;
      cmd.mMP = mp;
      return cmd;
    }

    protected override IEnumerator<Yieldable> DoExec(PlaybackContext context)
    {
      Battlefield bf = context.Battlefield;
      Battler battler = bf.GetBattler(mBattlerID);
      // Passes the relative change mAlterMP, not the absolute mMP. For example, a battler at 30
      // with mAlterMP of -10 ends at whatever AlterMP makes of 30 and -10.
      battler.AlterMP(mAlterMP);

      yield break;
    }
  }
}
