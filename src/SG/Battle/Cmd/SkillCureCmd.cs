/*
 * Replays a skill's healing on one battler. DoExec resolves the battler and the skill by ID from
 * the Battlefield. It yields the battler's SkillCure with the resulting HP and the heal amount.
 */
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Playback;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Cmd
{
  public class SkillCureCmd : BasicBattleCmd
  {
    private int mBattlerID;
    private int mSkillID;
    private int mCure;
    private int mHP;

    private SkillCureCmd() { }

    public static SkillCureCmd Create(int battlerID, int skillID, int cure, int hp)
    {
      SkillCureCmd cmd = new SkillCureCmd();
      cmd.mBattlerID = battlerID;
      cmd.mSkillID = skillID;
      cmd.mCure = cure;
      cmd.mHP = hp;
      return cmd;
    }

    protected override IEnumerator<Yieldable> DoExec(PlaybackContext context)
    {
      Battlefield bf = context.Battlefield;
      Battler battler = bf.GetBattler(mBattlerID);
      var skill = bf.GetSkill(mSkillID);
      // SkillCure takes HP before the heal amount, the reverse of the order in Create's
      // parameters.
      yield return battler.SkillCure(skill, mHP, mCure);
    }
  }
}
