// Stand-in for the game's server: a general's abilities, skill, training and exp. Its abilities (the five GENERAL_PROMOTE
// shows: attack, stab, hit, initial MP, crit) are GENERAL_ABILITIES' at level 1, each level above adding a tenth of them,
// on its capacity item, which counts in the power (the client then asks P_GetPower; a general's power a level is
// Campaign.cs's). Its skill (its GEN$ model's skillInfoList, unlocked at level 1) is at level 1 when it is got and takes
// the skill exp goods' exp (GOO$skill_exp_1's extraNum) a level at its SKI$ maxExpFX (level * 100), up to the general's
// level. A training runs on the player's one queue (GTQ$queue_1) for GENERAL_GENERALPROMOTEVIEW_TRAIN_TIME's 8, 12 or 24
// hours at the rate GeneralPromotePresenter shows (100%, 120%, 150%); when it ends, or is ended, the general gains its
// exp (TRAIN_EXP_A_SECOND at 100%). While it trains, the training goods (GOO$general_exp_1's extraNum) give their exp
// at once. Exp raises the general a level at its GEN$ maxExpFX (level * 100), up to its topLevel. The item models give
// no training cost, and the second queue (GTQ$queue_2) is not sold.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using CapacityType = Assets.Src.Core.Framework.Domain.CapacityType;

namespace GameServer
{
    public partial class Answers
    {
        private const int GENERAL_TRAINER_ITEM_ID = 1206000001; // GTQ$queue_1, a GENERAL_EXP producer
        private static readonly long[] TRAIN_TIMES = { 8 * 3600000L, 12 * 3600000L, 24 * 3600000L };
        private static readonly int[] TRAIN_RATES = { 100, 120, 150 };
        private const long TRAIN_EXP_A_SECOND = 1;
        private const int GENERAL_TOP_LEVEL = 60;
        private const long EXP_A_LEVEL = 100;
        private const int GENERAL_EXP_GOODS_ITEM_ID = 1055030450; // GOO$general_exp_1 (GENERAL_TRAINING_ADVANCE)
        private const int SKILL_EXP_GOODS_ITEM_ID = 1055050450;   // GOO$skill_exp_1 (SKILL_EXP_PILL)
        private const long GOODS_EXP = 100;
        // GEN$general_N's skill: SKI$charge, SKI$guard, SKI$charge.
        private static readonly int[] GENERAL_SKILLS = { 1024000001, 1024000002, 1024000001 };
        // GEN$general_N's abilities at level 1, by its quality (ORANGE, PURPLE, BLUE), in ABILITY_TYPES' order (hit and
        // crit in hundredths of a percent, stab in hundredths).
        private static readonly CapacityType[] ABILITY_TYPES =
        {
            CapacityType.GENERAL_ATTACK, CapacityType.GENERAL_STAB, CapacityType.GENERAL_HIT, CapacityType.INIT_MP, CapacityType.GENERAL_CRIT,
        };
        private static readonly int[][] GENERAL_ABILITIES =
        {
            new[] { 300, 300, 1000, 50, 1000 }, new[] { 250, 250, 800, 40, 800 }, new[] { 200, 200, 600, 30, 600 },
        };

        private bool AnswerGeneral(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case GeneralRemoteService.P_Training:
                    body = StartTraining(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), Convert.ToInt32(args[2]), ref code);
                    return true;
                case GeneralRemoteService.P_Advance:
                    body = Advance(session, Convert.ToInt32(args[0]), (CostStuffListDTO)args[1], ref code);
                    return true;
                case GeneralRemoteService.P_UpgradeSkill:
                    body = UpgradeGeneralSkill(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[1]), (CostStuffListDTO)args[2], ref code);
                    return true;
            }
            return false;
        }

        // A general at its level and exp, with its abilities and skill (star 1: the callers set one raised).
        private static GeneralDTO GeneralDTO(PlayerRecord p, int itemID, int level)
        {
            GeneralDTO g = Blank.Of<GeneralDTO>();
            g.itemID = itemID;
            g.state = GENERAL_EMPLOYED;
            g.level = level;
            g.star = 1;
            g.capacityItem.id = itemID;
            g.capacityItem.aboutPower = true;
            for (int i = 0; i < ABILITY_TYPES.Length; i++)
            {
                CapacityDTO c = Blank.Of<CapacityDTO>();
                c.capacity = (int)ABILITY_TYPES[i];
                c.value = GENERAL_ABILITIES[itemID - FIRST_GENERAL_ITEM_ID][i] * (9 + level) / 10;
                g.capacityItem.capacities.Add(c);
            }
            g.suppliers.Add(itemID);
            lock (p.Generals)
            {
                long exp;
                p.GeneralExps.TryGetValue(itemID, out exp);
                g.exp = exp;
                g.skills.Add(GeneralSkillDTO(itemID, GeneralSkill(p, itemID)));
            }
            return g;
        }

        private GeneralDTO GeneralNow(PlayerRecord p, int itemID)
        {
            GeneralDTO g = GeneralDTO(p, itemID, p.Generals[itemID]);
            g.star = GeneralStar(Campaign(p), itemID);
            return g;
        }

        // The general's skill { level, exp }.
        private static long[] GeneralSkill(PlayerRecord p, int generalItemID)
        {
            long[] skill;
            if (!p.GeneralSkills.TryGetValue(generalItemID, out skill))
            {
                skill = new long[] { 1, 0 };
                p.GeneralSkills[generalItemID] = skill;
            }
            return skill;
        }

        private static GeneralSkillDTO GeneralSkillDTO(int generalItemID, long[] skill)
        {
            GeneralSkillDTO s = Blank.Of<GeneralSkillDTO>();
            s.itemID = GENERAL_SKILLS[generalItemID - FIRST_GENERAL_ITEM_ID];
            s.generalID = generalItemID;
            s.level = (int)skill[0];
            s.exp = skill[1];
            return s;
        }

        // GeneralRemoteService.P_Training(general, time 1..3, intensity 1..3) (no body): the training on the free queue,
        // pushed with the general.
        private object StartTraining(Session session, int generalItemID, int timeType, int intensity, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Generals)
            {
                if (!p.Generals.ContainsKey(generalItemID) || FindTask(session, GENERAL_TRAINER_ITEM_ID) != null
                    || timeType < 1 || timeType > TRAIN_TIMES.Length || intensity < 1 || intensity > TRAIN_RATES.Length)
                {
                    code = BAD_REQUEST;
                    return null;
                }
                RunningTask task = StartTask(session, GENERAL_TRAINER_ITEM_ID, generalItemID, intensity, TRAIN_TIMES[timeType - 1], Trained);
                session.Pushes.Add(Producer(GENERAL_TRAINER_ITEM_ID, task));
                session.Pushes.Add(GeneralNow(p, generalItemID));
                return null;
            }
        }

        // The end of a training (its time up, or ended by P_Cancel): the exp of the time it ran, the queue free again.
        private void Trained(RunningTask task)
        {
            PlayerRecord p = task.Session.Player;
            long seconds = (task.Duration - Remain(task)) / 1000;
            lock (p.Generals)
            {
                AddGeneralExp(p, task.ItemID, seconds * TRAIN_EXP_A_SECOND * TRAIN_RATES[task.Number - 1] / 100);
                task.Session.Pushes.Add(Producer(GENERAL_TRAINER_ITEM_ID, null));
                task.Session.Pushes.Add(GeneralNow(p, task.ItemID));
            }
        }

        private static void AddGeneralExp(PlayerRecord p, int generalItemID, long exp)
        {
            long have;
            p.GeneralExps.TryGetValue(generalItemID, out have);
            have += exp;
            int level = p.Generals[generalItemID];
            while (have >= EXP_A_LEVEL * level && level < GENERAL_TOP_LEVEL)
            {
                have -= EXP_A_LEVEL * level;
                level++;
            }
            p.Generals[generalItemID] = level;
            p.GeneralExps[generalItemID] = have;
        }

        // How many of the goods the stuff names (0 if it names others, or more than the player holds).
        private static long Pieces(PlayerRecord p, CostStuffListDTO stuff, int goodsItemID)
        {
            long pieces = 0;
            foreach (CostStuffDTO s in stuff == null || stuff.goodsList == null ? new List<CostStuffDTO>() : stuff.goodsList)
            {
                if (s.itemID != goodsItemID)
                {
                    return 0;
                }
                pieces += s.number;
            }
            lock (p.Goods)
            {
                long have;
                p.Goods.TryGetValue(goodsItemID, out have);
                return pieces <= have ? pieces : 0;
            }
        }

        // GeneralRemoteService.P_Advance(general, the training goods) (no body): takes the goods, pushes the general with
        // their exp.
        private object Advance(Session session, int generalItemID, CostStuffListDTO stuff, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Generals)
            {
                long pieces = Pieces(p, stuff, GENERAL_EXP_GOODS_ITEM_ID);
                if (!p.Generals.ContainsKey(generalItemID) || pieces < 1)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                session.Pushes.Add(AlterGoods(p, GENERAL_EXP_GOODS_ITEM_ID, -pieces, 0));
                AddGeneralExp(p, generalItemID, pieces * GOODS_EXP);
                session.Pushes.Add(GeneralNow(p, generalItemID));
                return null;
            }
        }

        // GeneralRemoteService.P_UpgradeSkill(general, skill, the skill exp goods): takes the goods and answers the skill
        // with their exp; a skill at the general's level is refused.
        private object UpgradeGeneralSkill(Session session, int generalItemID, int skillItemID, CostStuffListDTO stuff, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (p.Generals)
            {
                long pieces = Pieces(p, stuff, SKILL_EXP_GOODS_ITEM_ID);
                int level;
                if (!p.Generals.TryGetValue(generalItemID, out level) || GENERAL_SKILLS[generalItemID - FIRST_GENERAL_ITEM_ID] != skillItemID
                    || pieces < 1 || GeneralSkill(p, generalItemID)[0] >= level)
                {
                    code = NOT_ENOUGH;
                    return null;
                }
                session.Pushes.Add(AlterGoods(p, SKILL_EXP_GOODS_ITEM_ID, -pieces, 0));
                long[] skill = GeneralSkill(p, generalItemID);
                skill[1] += pieces * GOODS_EXP;
                while (skill[1] >= EXP_A_LEVEL * skill[0] && skill[0] < level)
                {
                    skill[1] -= EXP_A_LEVEL * skill[0];
                    skill[0]++;
                }
                return GeneralSkillDTO(generalItemID, skill);
            }
        }
    }
}
