/*
 * Holds the data for one buff-damage step: battler ID, buff ID, damage and resulting HP. The data
 * is captured through Create. DoExec ends without yielding anything, so running this command
 * changes nothing on the Battlefield.
 */
using Assets.Src.Core.Framework;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.SG.M.MBattle.Playback;
using FF.Event;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using Assets.Src.SG.Server.Enum;

namespace Assets.Src.SG.M.MBattle.Cmd
{
  public class BuffHurtCmd : BasicBattleCmd
  {
    private int mBattlerID;
    private int mBuffID;
    private int mHarm;
    private int mHP;

    /// <summary>
    /// A private constructor makes Create the only way to build the command.
    /// </summary>
    private BuffHurtCmd() { }

    public static BuffHurtCmd Create(int battlerID, int buffID, int harm, int hp)
    {
      BuffHurtCmd cmd = new BuffHurtCmd();
      cmd.mBattlerID = battlerID;
      cmd.mBuffID = buffID;
      cmd.mHarm = harm;
      cmd.mHP = hp;
      return cmd;
    }

    protected override IEnumerator<Yieldable> DoExec(PlaybackContext context)
    {
      yield break;
    }
  }
}
