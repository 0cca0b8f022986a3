/*
 * Holds one combatant's state during battle playback and turns each state change into an event on
 * the shared BattleEventGroup. Instances come only from Create, which returns the InnerBattler
 * view. Only that view's explicit setters can write ID, level, HP, MP, unit HP and the fighter
 * model; the public Battler view only reads, apart from its event methods. Each event method
 * stores the new value, builds an info object, triggers the matching event with it, and returns
 * that object as a Yieldable the caller can wait on.
 */
using System;
using System.Collections.Generic;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.SG.M.MFighter.Domain;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;
using FF.Worker;
using UnityEngine;

namespace Assets.Src.SG.M.MBattle.Domain
{
    public class Battler : InnerBattler
    {
        private int mID;

        private int mItemID;

        private int mLevel;

        private int mStar;

        private int mHP;

        private int mMaxHP;

        private int mUnitMaxHP;

        private int mMP;

        private FighterModel mFighterModel;

        private IDictionary<int, BuffModel> mBuffDic = new Dictionary<int, BuffModel>();

        private Battler()
        {
        }

        /// <summary>
        /// The result is typed as InnerBattler so the creator fills in the fields first; Outer then
        /// gives back the Battler view of the same object.
        /// </summary>
        public static InnerBattler Create()
        {
            return new Battler();
        }

        public int ID
        {
            get { return mID; }
        }

        public int ItemID
        {
            get { return mItemID; }
        }

        public FormIndex Index
        {
            get { return BattleUtils.ToIndex(ID); }
        }

        public Camp Camp
        {
            get { return BattleUtils.ToCamp(ID); }
        }

        public int Level
        {
            get { return mLevel; }
        }

        public int Star
        {
            get { return mStar; }
        }

        public int HP
        {
            get { return mHP; }
        }

        public int MaxHP
        {
            get { return mMaxHP; }
        }

        /// <summary>
        /// 最大的兵力数量
        /// </summary>
        public int MaxNum
        {
            // Integer division truncates, so MaxHP 1000 with UnitMaxHP 300 gives 3 units.
            // UnitMaxHP must be nonzero before this or Num is read, or the division throws
            // DivideByZeroException.
            get { return mMaxHP / mUnitMaxHP; }
        }

        /// <summary>
        /// 当前剩余兵力数量
        /// </summary>
        public int Num
        {
            // Rounds up, so any positive HP keeps at least one unit while MaxNum is at least 1.
            // For example, HP 500 of 1000 gives 0.5, times MaxNum 3 is 1.5, which becomes 2.
            get { return Mathf.CeilToInt(MaxNum * NormalizedHP); }
        }

        /// <summary>
        /// 生命归一化
        /// </summary>
        public float NormalizedHP
        {
            // InverseLerp clamps to the range 0..1, so HP below zero reads as 0 and HP above MaxHP
            // reads as 1.
            get { return Mathf.InverseLerp(0, MaxHP, HP); }
        }

        public int MP
        {
            get { return mMP; }
        }

        public int UnitMaxHP
        {
            get { return mUnitMaxHP; }
        }

        public InnerBattler Inner
        {
            get { return this; }
        }

        public FighterModel FighterModel
        {
            get { return mFighterModel; }
        }

        public string Name
        {
            get { return FighterModel.Name; }
        }

        public FighterType FighterType
        {
            get { return FighterModel.Type; }
        }

        BattleEventGroup E
        {
            // The group is looked up on every access rather than kept in a field.
            get { return EventHelper.Ins.Get<BattleEventGroup>(); }
        }

        /// <summary>战斗瓶使用技能前触发</summary>
        /// <param name="targets">目标列表</param>
        /// <param name="skill">释放的技能</param>
        /// <returns>战斗动作包装器</returns>
        public Yieldable WillUseSkill(IList<Battler> targets, SkillModel skill)
        {
            // The same instance is both the event payload and the return value, so listeners and
            // the caller share it.
            var info = new WillUseSkillInfo(this, targets, skill);
            E.onWillUseSkill.Trigger(this, info);
            return info;
        }

        /// <summary>瓶战斗使用技能时触发</summary>
        /// <param name="targets">目标列表</param>
        /// <param name="skill">释放的技能</param>
        /// <returns>战斗动作包装器</returns>
        public Yieldable UseSkill(IList<Battler> targets, SkillModel skill)
        {
            var info = new UseSkillInfo(this, targets, skill);
            E.onUseSkill.Trigger(this, info);
            return info;
        }

        /// <summary>战斗瓶被技能伤害时触发</summary>
        /// <param name="skill">伤害该瓶的技能</param>
        /// <param name="hp">伤害后剩余的hp</param>
        /// <param name="harm">伤害量</param>
        /// <param name="hitType">伤害类型</param>
        /// <returns>战斗动作包装器</returns>
        public Yieldable SkillHurt(SkillModel skill, int hp, int harm, int immHarm, HitType hitType)
        {
            // The caller passes the HP already computed. It overwrites mHP instead of having harm
            // subtracted, so harm and immHarm only reach listeners.
            mHP = hp;
            // The last argument flags death when the stored HP is zero or below.
            var info = new SkillHurtInfo(this, skill, harm, immHarm, hitType, mHP <= 0);
            E.onSkillHurt.Trigger(this, info);
            return info;
        }

        /// <summary>战斗瓶被技能治疗时触发</summary>
        /// <param name="skill">治疗该瓶的技能</param>
        /// <param name="hp">治疗后剩余hp</param>
        /// <param name="cure">治疗量</param>
        /// <returns>战斗动作包装器</returns>
        public Yieldable SkillCure(SkillModel skill, int hp, int cure)
        {
            // Overwrites HP with the given total. Unlike the hurt methods, no death flag is
            // computed.
            mHP = hp;
            var info = new SkillCureInfo(this, skill, cure);
            E.onSkillCure.Trigger(this, info);
            return info;
        }

        /// <summary>战斗瓶被BUFF伤害时触发</summary>
        /// <param name="buff">伤害该瓶的BUFF</param>
        /// <param name="hp">伤害之后剩余的hp</param>
        /// <param name="harm">伤害量</param>
        /// <returns>战斗动作包装器</returns>
        public Yieldable BuffHurt(BuffModel buff, int hp, int harm)
        {
            // Follows the SkillHurt order: store the given HP first, then flag death if it is zero
            // or below.
            mHP = hp;
            var info = new BuffHurtInfo(this, buff, harm, mHP <= 0);
            E.onBuffHurt.Trigger(this, info);
            return info;
        }

        /// <summary>战斗瓶怒气变更</summary>
        /// <param name="alterMP">变化量</param>
        public void AlterMP(int alterMP)
        {
            // The delta is added with no bounds. Listeners receive the new total first and the
            // delta second.
            mMP += alterMP;
            E.onAlterMP.Trigger(this, mMP, alterMP);
        }

        public Yieldable AddBuff(BuffModel buff)
        {
            return null;
        }

        public Yieldable RemoveBuff(int buffID)
        {
            return null;
        }

        public override string ToString()
        {
            return "(Battler -> ID : {0}, ItemID : {1}, Name : {2}, HP : {3}, NormalizedHP : {4})".Formatx(ID, ItemID, Name, HP, NormalizedHP);
        }

        /// <summary>
        /// These explicit members are reachable only through an InnerBattler reference, which keeps
        /// writes off the public Battler surface.
        /// </summary>
        int InnerBattler.ID
        {
            get { return mID; }
            set { mID = value; }
        }

        int InnerBattler.ItemID
        {
            get { return mItemID; }
            set { mItemID = value; }
        }

        int InnerBattler.Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        int InnerBattler.Star
        {
            get { return mStar; }
            set { mStar = value; }
        }

        int InnerBattler.HP
        {
            get { return mHP; }
            set { mHP = value; }
        }

        int InnerBattler.MP
        {
            get { return mMP; }
            set { mMP = value; }
        }

        int InnerBattler.UnitMaxHP
        {
            get { return mUnitMaxHP; }
            set { mUnitMaxHP = value; }
        }

        Battler InnerBattler.Outer
        {
            get { return this; }
        }

        FighterModel InnerBattler.FighterModel
        {
            get { return mFighterModel; }
            set { mFighterModel = value; }
        }

        int InnerBattler.MaxHP
        {
            get { return mMaxHP; }
            set { mMaxHP = value; }
        }
    }
}
