/*
 * Holds the state of one battle: battlers by ID, troops by camp, skills and buffs by item ID,
 * named effects and the current round number. Setup code registers entries through the Add
 * methods, and later code reads them back through the Get methods and the two collection
 * properties. RoundStart is the only member that changes the round, and it raises the round-start
 * event.
 */
using System.Collections.Generic;
using Assets.Src.SG.M.MSkill.Domain;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.System;

namespace Assets.Src.SG.M.MBattle.Domain
{
    public class Battlefield
    {
        /// <summary>
        /// Keyed by battler ID; AddBattler uses Dictionary.Add, so registering a second battler
        /// with the same ID throws ArgumentException.
        /// </summary>
        private IDictionary<int, Battler> mBattlerDic;

        private IDictionary<Camp, BattleTroop> mTroopDic;

        private IDictionary<int, SkillModel> mSkillDic;

        private IDictionary<int, BuffModel> mBuffDic;

        private IDictionary<string, BattleEffectModel> mEffectDic;

        /// <summary>
        /// Stays 1 until the first RoundStart call, which overwrites it with the given number
        /// rather than incrementing it.
        /// </summary>
        private int mRound = 1;

        public Battlefield()
        {
            mBattlerDic = new Dictionary<int, Battler>();
            mTroopDic = new Dictionary<Camp, BattleTroop>();
            mSkillDic = new Dictionary<int, SkillModel>();
            mBuffDic = new Dictionary<int, BuffModel>();
            mEffectDic = new Dictionary<string, BattleEffectModel>();
        }

        /// <summary>
        /// 战斗局数
        /// </summary>
        public int Round
        {
            get { return mRound; }
        }

        /// <summary>
        /// The dictionary's live Values view, so battlers added later show up in it, and adding one
        /// while it is being enumerated breaks that enumeration.
        /// </summary>
        public ICollection<Battler> Battlers
        {
            get { return mBattlerDic.Values; }
        }

        public ICollection<BattleEffectModel> Effects
        {
            get { return mEffectDic.Values; }
        }

        public Battler GetBattler(int id)
        {
            return mBattlerDic.Get(id);
        }

        public BattleTroop GetTroop(Camp camp)
        {
            return mTroopDic.Get(camp);
        }

        public void AddBattler(Battler battler)
        {
            mBattlerDic.Add(battler.ID, battler);
        }

        public void AddTroop(BattleTroop troop)
        {
            mTroopDic.Add(troop.Camp, troop);
        }

        public void AddSkill(SkillModel skill)
        {
            mSkillDic.Add(skill.ItemID, skill);
        }

        public void AddBuff(BuffModel buff)
        {
            mBuffDic.Add(buff.ItemID, buff);
        }

        public SkillModel GetSkill(int itemID)
        {
            return mSkillDic.Get(itemID);
        }

        public void PutEffect(BattleEffectModel effect)
        {
            // The indexer replaces an existing effect of the same name, while every Add method
            // above throws on a duplicate key.
            mEffectDic[effect.Name] = effect;
        }

        public BattleEffectModel GetEffect(string name)
        {
            return mEffectDic.Get(name);
        }

        /// <summary>
        /// 回合开始
        /// </summary>
        /// <param name="round">局数</param>
        public void RoundStart(int round)
        {
            // The round is stored before the event fires, so handlers that read Round see the new
            // value.
            mRound = round;
            E.onBattleRoundStart.Trigger(this, mRound);
        }

        BattleEventGroup E
        {
            // Fetched from EventHelper on every access rather than cached in a field.
            get { return EventHelper.Ins.Get<BattleEventGroup>(); }
        }
    }
}
