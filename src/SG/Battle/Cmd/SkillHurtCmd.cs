/*
 * Replays a skill's damage on one battler. Create stores the battler and skill IDs, resulting HP,
 * damage, the mImmHarm amount and the hit type. DoExec resolves the battler and skill by ID from
 * the Battlefield, then yields the battler's SkillHurt so playback waits on it.
 */
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Playback;
using Assets.Src.SG.Server.Enum;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Src.SG.M.MBattle.Cmd
{
  public class SkillHurtCmd : BasicBattleCmd
  {
    private int mBattlerID;
    private int mHP;
    private int mHarm;
    private int mImmHarm;
    private int mSkillID;
    private HitType mHitType;

    private SkillHurtCmd() { }

    public static SkillHurtCmd Create(int battlerID, int skillID, int hp, int harm, int immHarm, HitType hitType)
    {
      SkillHurtCmd cmd = new SkillHurtCmd();
      cmd.mBattlerID = battlerID;
      cmd.mSkillID = skillID;
      cmd.mHP = hp;
      cmd.mHarm = harm;
      cmd.mImmHarm = immHarm;
      cmd.mHitType = hitType;
      return cmd;
    }

    protected override IEnumerator<Yieldable> DoExec(PlaybackContext context)
    {
      Battlefield battlefield = context.Battlefield;
      Battler battler = battlefield.GetBattler(mBattlerID);
      var skill = battlefield.GetSkill(mSkillID);
      // Arguments follow Create's order after the skill: HP, then damage, then mImmHarm, then hit
      // type.
      yield return battler.SkillHurt(skill, mHP, mHarm, mImmHarm, mHitType);
    }
  }
}
