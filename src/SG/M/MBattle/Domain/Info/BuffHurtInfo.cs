/*
 * Records HP taken from one battler by a buff: the battler, the buff, the amount lost and whether
 * the hit was fatal. All four values are set once in the constructor and cannot be changed
 * afterwards. Waiting and cancelling come from BattleActionInfo.
 */
using Assets.Src.SG.M.MSkill.Domain;

namespace Assets.Src.SG.M.MBattle.Domain.Info
{
    public class BuffHurtInfo : BattleActionInfo
    {
        public BuffHurtInfo(Battler battler, BuffModel buff, int harm, bool death)
        {
            Battler = battler;
            Buff = buff;
            Harm = harm;
            Death = death;
        }

        /// <summary>战斗单位</summary>
        public Battler Battler { get; private set; }

        /// <summary>伤害该瓶的buff</summary>
        public BuffModel Buff { get; private set; }

        /// <summary>扣除的HP数</summary>
        public int Harm { get; private set; }

        /// <summary>是否致死</summary>
        public bool Death { get; private set; }

        public override string ToString()
        {
            // Renders all four values, for example "(BuffHurtInfo -> Battler : b, Buff : f, Harm :
            // 40, Death : True)".
            return "(BuffHurtInfo -> Battler : {0}, Buff : {1}, Harm : {2}, Death : {3})".Formatx(Battler, Buff, Harm, Death);
        }
    }
}
