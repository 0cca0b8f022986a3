/*
 * Declares the battle module's events as readonly fields and creates each one in the constructor
 * through the base EventGroup's InitEvent. Skill and buff events carry the acting Battler plus an
 * info object describing the action. onAlterMP carries a Battler and two integers, and
 * onBattleRoundStart carries the Battlefield and a round number. The remaining events carry no
 * arguments. BattleModule binds this group.
 */
using Assets.Src.Core.Framework;
using FF.Event;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.SG.M.MBattle.Domain;

namespace Assets.Src.SG.M.MBattle
{
  /// <summary>
  /// 战斗模块事件组
  /// </summary>
  internal class BattleEventGroup:EventGroup
  {
    /// <summary>
    /// 使用技能
    /// </summary>
    public readonly FF.Event.Event<Battler,UseSkillInfo> onUseSkill;
    /// <summary>
    /// 将要使用技能
    /// </summary>
    public readonly FF.Event.Event<Battler,WillUseSkillInfo> onWillUseSkill;
    /// <summary>
    /// 技能伤害了目标
    /// </summary>
    public readonly FF.Event.Event<Battler,SkillHurtInfo> onSkillHurt;
    /// <summary>
    /// 技能治疗了目标
    /// </summary>
    public readonly FF.Event.Event<Battler,SkillCureInfo> onSkillCure;
    /// <summary>
    /// buff对对象产生了伤害
    /// </summary>
    public readonly FF.Event.Event<Battler,BuffHurtInfo> onBuffHurt;
    /// <summary>
    /// 战斗开始
    /// </summary>
    public readonly FF.Event.Event onBattleStarted;
    /// <summary>
    /// 战斗结束
    /// </summary>
    public readonly FF.Event.Event onBattleEnded;
    /// <summary>
    /// 战斗结果界面关闭
    /// </summary>
    public readonly FF.Event.Event onResultClosed;
    /// <summary>
    /// 战斗重播
    /// </summary>
    public readonly FF.Event.Event onBattleReplay;
    /// <summary>
    /// 修改主角色mp值
    /// </summary>
    public readonly FF.Event.Event<Battler,int,int> onAlterMP;
    /// <summary>
    /// 战斗载入界面关闭
    /// </summary>
    public readonly FF.Event.Event onLoadingClosed;
    /// <summary>
    /// 战斗回合开始。
    /// </summary>
    public readonly FF.Event.Event<Battlefield, int> onBattleRoundStart;

    /// <summary>
    /// Readonly fields can only be assigned in a constructor, so InitEvent fills each one through
    /// an out parameter. A newly declared event must be declared readonly and also get an InitEvent
    /// call here, or it stays unassigned.
    /// </summary>
    public BattleEventGroup()
    {
      InitEvent<Battler,WillUseSkillInfo>(out this.onWillUseSkill);
      InitEvent<Battler,UseSkillInfo>(out this.onUseSkill);
      InitEvent<Battler,SkillHurtInfo>(out this.onSkillHurt);
      InitEvent<Battler,SkillCureInfo>(out this.onSkillCure);
      InitEvent<Battler,BuffHurtInfo>(out this.onBuffHurt);
      InitEvent(out this.onBattleStarted);
      InitEvent(out this.onBattleEnded);
      InitEvent(out this.onResultClosed);
      InitEvent(out this.onBattleReplay);
      InitEvent<Battler,int,int>(out this.onAlterMP);
      InitEvent(out this.onLoadingClosed);
      InitEvent<Battlefield, int>(out this.onBattleRoundStart);
    }
  }
}
