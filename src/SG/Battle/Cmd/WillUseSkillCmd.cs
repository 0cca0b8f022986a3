/*
 * Same structure as UseSkillCmd, but it calls the releaser's WillUseSkill. DoExec resolves the
 * releaser, each target ID in list order and the skill from the Battlefield, then yields
 * WillUseSkill with them.
 */
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Playback;
using FF.Worker;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Src.SG.M.MBattle.Cmd
{
  public class WillUseSkillCmd : BasicBattleCmd
  {
    private int mReleaserID;
    private IList<int> mTargetIDs;
    private int mSkillID;

    private WillUseSkillCmd() { }

    public static WillUseSkillCmd Create(int releaserID, IList<int> mTargetIDs, int skillID)
    {
      WillUseSkillCmd cmd = new WillUseSkillCmd();
      cmd.mReleaserID = releaserID;
      // Stores the caller's list reference, not a copy.
      cmd.mTargetIDs = mTargetIDs;
      cmd.mSkillID = skillID;
      return cmd;
    }

    protected override IEnumerator<Yieldable> DoExec(PlaybackContext context)
    {
      Battlefield battlefield = context.Battlefield;
      Battler releaser = battlefield.GetBattler(mReleaserID);
      var targets = mTargetIDs.Stream().Map<Battler>(i => battlefield.GetBattler(i)).ToList();
      var skill= battlefield.GetSkill(mSkillID);
      yield return releaser.WillUseSkill (targets, skill);
    }
  }
}
