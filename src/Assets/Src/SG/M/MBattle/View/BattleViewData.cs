/*
 * Holds the observable state of a whole battle for the view: battlers keyed by ID, effect names,
 * the two troops and the round label. Init creates each container before AddBattler or AddEffect
 * can use it.
 */
using FF.Event.Observable;
using Assets.Src.SG.M.MBattle.Domain;
using Assets.Src.SG.M.MBattle.Domain.Info;
using Assets.Src.Core.Framework;

namespace Assets.Src.SG.M.MBattle.View
{
    class BattleViewData : ViewData
    {

        public ObsDictionary<int, BattlerViewData> Battlers { get; private set; }

        public ObsList<string> EffectNames { get; private set; }

        public TroopViewData AttackTroop { get; private set; }

        public TroopViewData DefendTroop { get; private set; }

        public ObsVal<string> Round { get; private set; }

        protected override void Init()
        {
            Battlers = NewDic<int, BattlerViewData>();
            // EffectNames is built directly rather than through one of the New helpers the other
            // members use.
            EffectNames = new ObsList<string>(null);
            AttackTroop = NewData<TroopViewData>();
            DefendTroop = NewData<TroopViewData>();
            Round = NewVal(string.Empty);
        }

        public void AddBattler(Battler battler)
        {
            // The new entry gets its ID, avatar and current values before it goes into Battlers.
            BattlerViewData battlerVD = NewData<BattlerViewData>();
            battlerVD.BattlerID.Value = battler.ID;
            battlerVD.AvatarName.Value = battler.FighterModel.AvatarName;
            battlerVD.Update(battler);
            Battlers.Add(battler.ID, battlerVD);
        }

        public BattlerViewData GetBattler(int id)
        {
            return Battlers.Get(id);
        }
        public void AddEffect(string effectName)
        {
            EffectNames.Add(effectName);
        }
    }
}
