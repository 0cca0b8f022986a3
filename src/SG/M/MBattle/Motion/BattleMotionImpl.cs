/*
 * Turns one server BattleMotionDTO into a single object that implements every motion interface.
 * ForDTO copies the DTO fields and casts its integer codes to enums. Each interface exposes its
 * values only through explicit implementations, so callers see just the properties that interface
 * declares. Exec switches on the motion type, builds the matching command from those values and
 * queues it on the BattleCommander at a cycle phase. Some types also open a new action through
 * NewAction, and several queue nothing.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MBattle.Cmd;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.M.MBattle.Playback;

namespace Assets.Src.SG.M.MBattle.Motion
{
    public class BattleMotionImpl : BattleStartMotion, BattleEndMotion, RoundStartMotion, RoundEndMotion, ActionStartMotion, ActionEndMotion, SkillUsedMotion, SkillHurtMotion, SkillCureMotion, BuffAddMotion, BuffRemoveMotion, BuffHurtMotion, BuffCureMotion, AddMPMotion, ReduceMPMotion
    {
        /// <summary>
        /// Decides which of the fields below Exec reads; the other fields still hold whatever the
        /// DTO carried.
        /// </summary>
        private BattleMotionType mType;

        /// <summary>
        /// Holds the DTO's own list object, not a copy.
        /// </summary>
        private IList<int> mTargets;

        private int mBattler;

        private int mReleaser;

        private int mSkill;

        private int mBuff;

        private int mHP;

        private int mMP;

        private int mCure;

        private int mHarm;

        private int mImmHarm;

        private int mAlterMP;

        private int mRound;

        private int mTimes;

        private HitType mHitType;

        private FormIndex mAimIndex;

        private Camp mCamp;

        /// <summary>
        /// Private, so every instance comes from ForDTO.
        /// </summary>
        private BattleMotionImpl()
        {
        }

        public static BattleMotionImpl ForDTO(BattleMotionDTO dto)
        {
            var battleMotion = new BattleMotionImpl();
            // These are plain casts. An int code with no matching enum member still converts
            // without error, and such a type matches no case in Exec, so nothing is queued for it.
            battleMotion.mType = (BattleMotionType) dto.type;
            battleMotion.mBattler = dto.battler;
            battleMotion.mReleaser = dto.releaser;
            battleMotion.mTargets = dto.targets;
            battleMotion.mSkill = dto.skill;
            battleMotion.mBuff = dto.buff;
            battleMotion.mHP = dto.HP;
            battleMotion.mMP = dto.MP;
            battleMotion.mCure = dto.cure;
            battleMotion.mHarm = dto.harm;
            battleMotion.mImmHarm = dto.immHarm;
            battleMotion.mAlterMP = dto.alterMP;
            battleMotion.mHitType = (HitType) dto.hitType;
            battleMotion.mCamp = (Camp) dto.camp;
            battleMotion.mTimes = dto.times;
            battleMotion.mRound = dto.round;
            return battleMotion;
        }

        /// <summary>
        /// Explicit implementation: the value is reachable only through the interface, which is why
        /// Exec goes through As before reading properties.
        /// </summary>
        BattleMotionType BattleMotion.Type
        {
            get { return mType; }
        }

        int PBattler.Battler
        {
            get { return mBattler; }
        }

        int PReleaser.Releaser
        {
            get { return mReleaser; }
        }

        IList<int> PTargets.Targets
        {
            get { return mTargets; }
        }

        int PSkill.Skill
        {
            get { return mSkill; }
        }

        int PBuff.Buff
        {
            get { return mBuff; }
        }

        int PHP.HP
        {
            get { return mHP; }
        }

        int PMP.MP
        {
            get { return mMP; }
        }

        int PCure.Cure
        {
            get { return mCure; }
        }

        int PHarm.Harm
        {
            get { return mHarm; }
        }

        int PImmHarm.ImmHarm
        {
            get { return mImmHarm; }
        }

        int PAlterMP.AlterMP
        {
            get { return mAlterMP; }
        }

        HitType PHitType.HitType
        {
            get { return mHitType; }
        }

        FormIndex PAimIndex.AimIndex
        {
            get { return mAimIndex; }
        }

        int PRound.Round
        {
            get { return mRound; }
        }

        Camp PCamp.Camp
        {
            get { return mCamp; }
        }

        int PTimes.Times
        {
            get { return mTimes; }
        }

        void BattleMotion.Exec(BattleCommander commander, PlaybackContext context)
        {
            BattleMotionType type = mType;
            switch (type)
            {
                // Opens a new action and queues no command.
                case BattleMotionType.BATTLE_START:
                {
                    BattleStartMotion battleStart = this.As<BattleStartMotion>();
                    commander.NewAction();
                    break;
                }
                case BattleMotionType.BATTLE_END:
                {
                    BattleEndMotion battleEnd = this.As<BattleEndMotion>();
                    break;
                }
                case BattleMotionType.ROUND_START:
                {
                    RoundStartMotion roundStart = this.As<RoundStartMotion>();
                    // Built from the round value the DTO carried.
                    RoundStartCmd roundStartCmd = RoundStartCmd.Create(roundStart.Round);
                    // Here NewAction comes before AddCmd, while SKILL_USED calls it between its
                    // two AddCmd calls. Keep each order as it is when editing, because that order
                    // is the only thing that differs between these cases.
                    commander.NewAction();
                    commander.AddCmd(BattleCycle.PHASE_1, roundStartCmd);
                    break;
                }
                // ROUND_END, ACTION_END, SKILL_END, BUFF_ADD, BUFF_REMOVE and BUFF_CURE queue
                // nothing, and BATTLE_END only takes a typed view.
                case BattleMotionType.ROUND_END:
                {
                    break;
                }
                case BattleMotionType.ACTION_START:
                {
                    // Opens a new action without queuing a command.
                    commander.NewAction();
                    break;
                }
                case BattleMotionType.ACTION_END:
                {
                    break;
                }
                case BattleMotionType.SKILL_USED:
                {
                    SkillUsedMotion skillUsed = this.As<SkillUsedMotion>();
                    // Both commands get the same releaser, targets and skill. For example,
                    // releaser 3, targets [5, 6] and skill 1001 give WillUseSkillCmd(3, [5, 6],
                    // 1001) at PHASE_1, then NewAction, then UseSkillCmd(3, [5, 6], 1001) at
                    // PHASE_2.
                    WillUseSkillCmd willUseSkillCmd = WillUseSkillCmd.Create(skillUsed.Releaser, skillUsed.Targets,
                        skillUsed.Skill);
                    commander.AddCmd(BattleCycle.PHASE_1, willUseSkillCmd);
                    commander.NewAction();

                    UseSkillCmd useSkillCmd = UseSkillCmd.Create(skillUsed.Releaser, skillUsed.Targets, skillUsed.Skill);
                    commander.AddCmd(BattleCycle.PHASE_2, useSkillCmd);
                    break;
                }
                case BattleMotionType.SKILL_END:
                {
                    break;
                }
                case BattleMotionType.SKILL_HURT:
                {
                    SkillHurtMotion skillHurt = this.As<SkillHurtMotion>();
                    // The argument order is battler, skill, HP, harm, immHarm and hitType; in
                    // SkillCureCmd below, HP comes last instead.
                    SkillHurtCmd skillHurtCmd = SkillHurtCmd.Create(skillHurt.Battler, skillHurt.Skill, skillHurt.HP, skillHurt.Harm, skillHurt.ImmHarm, skillHurt.HitType);
                    commander.AddCmd(BattleCycle.PHASE_2, skillHurtCmd);
                    break;
                }
                case BattleMotionType.SKILL_CURE:
                {
                    SkillCureMotion skillCure = this.As<SkillCureMotion>();
                    // The argument order is battler, skill, cure and HP.
                    SkillCureCmd skillCureCmd = SkillCureCmd.Create(skillCure.Battler, skillCure.Skill, skillCure.Cure, skillCure.HP);
                    commander.AddCmd(BattleCycle.PHASE_2, skillCureCmd);
                    break;
                }
                case BattleMotionType.ADD_MP:
                {
                    AddMPMotion addMP = this.As<AddMPMotion>();
                    // AlterMP is passed unchanged, together with the MP field.
                    AlterMPCmd alterMPCmd = AlterMPCmd.Create(addMP.Battler, addMP.AlterMP, addMP.MP);
                    commander.AddCmd(BattleCycle.PHASE_2, alterMPCmd);
                    break;
                }
                case BattleMotionType.REDUCE_MP:
                {
                    ReduceMPMotion reduceMP = this.As<ReduceMPMotion>();
                    // AlterMP is negated so one command type serves both directions; for example,
                    // AlterMP 20 with MP 30 becomes AlterMPCmd(battler, -20, 30).
                    AlterMPCmd alterMPCmd = AlterMPCmd.Create(reduceMP.Battler, -reduceMP.AlterMP, reduceMP.MP);
                    commander.AddCmd(BattleCycle.PHASE_2, alterMPCmd);
                    break;
                }
                case BattleMotionType.BUFF_ADD:
                {
                    break;
                }
                case BattleMotionType.BUFF_REMOVE:
                {
                    break;
                }
                case BattleMotionType.BUFF_HURT:
                {
                    BuffHurtMotion buffHurt = this.As<BuffHurtMotion>();
                    BuffHurtCmd buffHurtCmd = BuffHurtCmd.Create(buffHurt.Battler, buffHurt.Buff, buffHurt.Harm, buffHurt.HP);
                    // Buff damage goes to PHASE_4, while the skill, cure and MP commands above go
                    // to PHASE_2; the arguments are battler, buff, harm and HP.
                    commander.AddCmd(BattleCycle.PHASE_4, buffHurtCmd);
                    break;
                }
                case BattleMotionType.BUFF_CURE:
                {
                    break;
                }
            }
        }

        private T As<T>() where T : BattleMotion
        {
            // Casting through object skips the compile-time conversion check for the generic T. At
            // run time it succeeds for every interface this class implements and throws
            // InvalidCastException for any other T.
            return (T) (object) this;
        }

        public override string ToString()
        {
            // Only the motion type appears in the text, not the field values.
            return "(BattleMotionImpl -> Type : {0})".Formatx(mType);
        }
    }
}
