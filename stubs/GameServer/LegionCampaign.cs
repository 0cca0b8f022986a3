// Stand-in for the game's server: the legion campaign and the battle welfare it brings. Chapter n (LCC$chapter_n) opens
// at legion level n and holds three levels (LCL$chapter_n_i, in order: a level opens once the one before it is passed),
// each guarded by its NPC troop (the model's troopsModelAlias NTR$normal_n_i: its level, 50 soldiers a troop level on
// each of three points), whose soldiers are the level's blood, kept for the legion: every member's fight takes as many
// soldiers as it sends (its form's numbers), the attacker losing none, and costs one challenge time
// (LEGION_CAMPAIGN_CHALLANGE_TIMES, LEGION_CAMPAIGN_CHALLENGE_TIMES given to a new role: GRAND_COUNCIL's row shows
// them before the campaign is opened). The fight that takes the last soldier wins and passes the level: the legion gains
// the level's battle welfare (a GOO$stren_stone to allocate) and each member may then take the level's award (1000
// silver) once.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;

namespace GameServer
{
    public partial class Answers
    {
        private const int FIRST_LEGION_CAMPAIGN_LEVEL = 1134000001;
        private const int LEGION_CAMPAIGN_CHALLENGE_TIMES = 5;
        private const int LEGION_CAMPAIGN_FIGHT_COST = 1; // the LCL$ models' costResNum
        private const long LEGION_CAMPAIGN_LEVEL_SILVER = 1000;
        private const int LEGION_CAMPAIGN_WELFARE_GOODS = 1055080001; // GOO$stren_stone
        private const long NPC_TROOP_POWER_A_LEVEL = 300; // the NTR$ models' power

        private bool AnswerLegionCampaign(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            PlayerRecord p = session.Player;
            body = null;
            lock (mLegions)
            {
                LegionRecord legion = LegionOf(p);
                switch (protocol)
                {
                    case LegionRemoteService.P_GetLegionCampaignChapter:
                        body = LegionCampaignChapter(legion, p, Convert.ToInt32(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_GetLegionCampaignLevels:
                        body = LegionCampaignLevelDetail(legion, p, Convert.ToInt32(args[0]), ref code);
                        return true;
                    case LegionRemoteService.P_BattleLegionCampaign:
                        body = LegionCampaignFight(session, legion, Convert.ToInt32(args[0]), (EmbattledDTO)args[1], ref code);
                        return true;
                    case LegionRemoteService.P_GainLegionCampaignAward:
                        body = GainLegionCampaignAward(session, legion, Convert.ToInt32(args[0]), ref code);
                        return true;
                }
            }
            return false;
        }

        // A level's chapter (1, 2, ...), its index in it (1 to 3) and its troop level (the NTR$ model's level).
        private static int LegionCampaignChapterOf(int level)
        {
            return (level - FIRST_LEGION_CAMPAIGN_LEVEL) / LEGION_CAMPAIGN_CHAPTER_LEVELS + 1;
        }

        private static int LegionCampaignTroopLevel(int level)
        {
            return level - FIRST_LEGION_CAMPAIGN_LEVEL + 1;
        }

        private static int LegionCampaignTotalBlood(int level)
        {
            return NPC_SOLDIERS_A_LEVEL * LegionCampaignTroopLevel(level) * 3;
        }

        private static int LegionCampaignBlood(LegionRecord legion, int level)
        {
            int blood;
            return legion.CampaignBlood.TryGetValue(level, out blood) ? blood : LegionCampaignTotalBlood(level);
        }

        private static bool LegionCampaignPassed(LegionRecord legion, int level)
        {
            return LegionCampaignBlood(legion, level) == 0;
        }

        // The passed levels of a chapter and those of them the player took the award of (the chapter list's numbers).
        private static void LegionCampaignCounts(LegionRecord legion, PlayerRecord p, int chapter, out int passed, out int gained)
        {
            passed = 0;
            gained = 0;
            for (int i = 0; i < LEGION_CAMPAIGN_CHAPTER_LEVELS; i++)
            {
                int level = FIRST_LEGION_CAMPAIGN_LEVEL + (chapter - 1) * LEGION_CAMPAIGN_CHAPTER_LEVELS + i;
                if (LegionCampaignPassed(legion, level))
                {
                    passed++;
                    HashSet<long> players;
                    if (legion.CampaignGained.TryGetValue(level, out players) && players.Contains(p.PlayerID))
                    {
                        gained++;
                    }
                }
            }
        }

        // The awards of passed levels the player has still to take (LEGION's prompt on its campaign, from the remind).
        private int LegionCampaignAwards(PlayerRecord p)
        {
            int awards = 0;
            lock (mLegions)
            {
                LegionRecord legion = LegionOf(p);
                for (int n = 1; legion != null && n <= Math.Min(legion.Level, LEGION_CAMPAIGN_CHAPTERS); n++)
                {
                    int passed, gained;
                    LegionCampaignCounts(legion, p, n, out passed, out gained);
                    awards += passed - gained;
                }
            }
            return awards;
        }

        private static LegionCampaignLevelsDTO LegionCampaignLevel(LegionRecord legion, PlayerRecord p, int level)
        {
            LegionCampaignLevelsDTO dto = Blank.Of<LegionCampaignLevelsDTO>();
            int first = FIRST_LEGION_CAMPAIGN_LEVEL + (LegionCampaignChapterOf(level) - 1) * LEGION_CAMPAIGN_CHAPTER_LEVELS;
            dto.index = level - first + 1;
            dto.itemID = level;
            dto.totalBlood = LegionCampaignTotalBlood(level);
            dto.currentBlood = LegionCampaignBlood(legion, level);
            HashSet<long> players;
            dto.gainAward = legion.CampaignGained.TryGetValue(level, out players) && players.Contains(p.PlayerID);
            dto.state = (int)(dto.currentBlood == 0 ? GameLevelsState.PASS
                : level == first || LegionCampaignPassed(legion, level - 1) ? GameLevelsState.NORMAL : GameLevelsState.LOCK);
            return dto;
        }

        // A level of an open chapter of the player's legion (0 and a refusal otherwise).
        private static int OpenLegionCampaignLevel(LegionRecord legion, int level, ref int code)
        {
            int chapter = LegionCampaignChapterOf(level);
            if (legion == null)
            {
                code = NOT_IN_LEGION;
                return 0;
            }
            if (level < FIRST_LEGION_CAMPAIGN_LEVEL || chapter > LEGION_CAMPAIGN_CHAPTERS || chapter > legion.Level)
            {
                code = LEVEL_LOCKED;
                return 0;
            }
            return level;
        }

        private LegionCampaignChapterDTO LegionCampaignChapter(LegionRecord legion, PlayerRecord p, int chapter, ref int code)
        {
            int first = FIRST_LEGION_CAMPAIGN_LEVEL + (chapter - 1) * LEGION_CAMPAIGN_CHAPTER_LEVELS;
            if (chapter < 1 || OpenLegionCampaignLevel(legion, first, ref code) == 0)
            {
                code = code == 0 ? LEVEL_LOCKED : code;
                return null;
            }
            LegionCampaignChapterDTO dto = Blank.Of<LegionCampaignChapterDTO>();
            dto.itemID = FIRST_LEGION_CAMPAIGN_CHAPTER + chapter - 1;
            dto.chapterNum = chapter;
            for (int i = 0; i < LEGION_CAMPAIGN_CHAPTER_LEVELS; i++)
            {
                dto.levelsList.Add(LegionCampaignLevel(legion, p, first + i));
            }
            return dto;
        }

        // A level with its guard: the NPC troop's soldiers left on its points, first points first.
        private LegionCampaignLevelsDetailDTO LegionCampaignLevelDetail(LegionRecord legion, PlayerRecord p, int level, ref int code)
        {
            if (OpenLegionCampaignLevel(legion, level, ref code) == 0)
            {
                return null;
            }
            LegionCampaignLevelsDetailDTO dto = Blank.Of<LegionCampaignLevelsDetailDTO>();
            dto.levels = LegionCampaignLevel(legion, p, level);
            int troopLevel = LegionCampaignTroopLevel(level);
            TroopsThumbDTO troop = Blank.Of<TroopsThumbDTO>();
            troop.itemID = FIRST_NPC_TROOP_ITEM_ID + troopLevel - 1;
            troop.level = troopLevel;
            troop.power = NPC_TROOP_POWER_A_LEVEL * troopLevel;
            troop.form.maxNumber = dto.levels.totalBlood;
            troop.form.number = dto.levels.currentBlood;
            int[] guards = LegionCampaignGuards(level, dto.levels.currentBlood);
            for (int i = 0; i < guards.Length; i++)
            {
                FighterThumbDTO fighter = Blank.Of<FighterThumbDTO>();
                fighter.index = i;
                fighter.itemID = NPC_SOLDIER_ITEM_ID;
                fighter.number = guards[i];
                fighter.maxNumber = NPC_SOLDIERS_A_LEVEL * troopLevel;
                fighter.star = 1;
                troop.form.indexes.Add(fighter);
            }
            dto.defend = troop;
            return dto;
        }

        // The soldiers left on each of the troop's three front points (FormIndex 0 to 2).
        private static int[] LegionCampaignGuards(int level, int blood)
        {
            int full = NPC_SOLDIERS_A_LEVEL * LegionCampaignTroopLevel(level);
            int[] guards = new int[3];
            for (int i = 0; i < guards.Length; i++)
            {
                guards[i] = Math.Min(full, blood);
                blood -= guards[i];
            }
            return guards;
        }

        // A member's fight of an open level not passed yet, for a challenge time: its report (BATTLE plays it, BATTLE_RESULT
        // shows its result). One round: the first fighter charges (SKI$charge) and takes as many soldiers as the form
        // sends from the guards, first points first; the attacker wins when none is left.
        private BattleReportDTO LegionCampaignFight(Session session, LegionRecord legion, int level, EmbattledDTO form, ref int code)
        {
            PlayerRecord p = session.Player;
            if (OpenLegionCampaignLevel(legion, level, ref code) == 0)
            {
                return null;
            }
            if (LegionCampaignLevel(legion, p, level).state != (int)GameLevelsState.NORMAL)
            {
                code = LEVEL_LOCKED;
                return null;
            }
            if (Spendable(p, ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES) < LEGION_CAMPAIGN_FIGHT_COST)
            {
                code = NOT_ENOUGH;
                return null;
            }
            int troopLevel = LegionCampaignTroopLevel(level);
            int blood = LegionCampaignBlood(legion, level);
            BattleReportDTO dto = Blank.Of<BattleReportDTO>();
            dto.id = "legion-campaign-" + p.PlayerID + "-" + level + "-" + blood;
            dto.attackTroops = BattleTroops(PLAYER_TROOPS_ITEM_ID, Camp.ATTACK, p.Level, p.Name);
            int sent = 0;
            foreach (FormIndexDTO point in form.indexes)
            {
                dto.attackTroops.battlers.Add(Battler(Camp.ATTACK, point.index, point.fighter, point.number));
                sent += point.number;
            }
            dto.defendTroops = BattleTroops(FIRST_NPC_TROOP_ITEM_ID + troopLevel - 1, Camp.DEFEND, troopLevel, string.Empty);
            int[] guards = LegionCampaignGuards(level, blood);
            for (int i = 0; i < guards.Length; i++)
            {
                if (guards[i] > 0)
                {
                    BattlerDTO guard = Battler(Camp.DEFEND, i, NPC_SOLDIER_ITEM_ID, NPC_SOLDIERS_A_LEVEL * troopLevel);
                    guard.HP = guards[i] * UNIT_HP;
                    dto.defendTroops.battlers.Add(guard);
                }
            }
            dto.skills.Add(CHARGE_SKILL_ITEM_ID);
            dto.motions.Add(Motion(BattleMotionType.BATTLE_START));
            BattleMotionDTO round = Motion(BattleMotionType.ROUND_START);
            round.round = 1;
            dto.motions.Add(round);
            int taken = 0;
            if (dto.attackTroops.battlers.Count > 0)
            {
                BattlerDTO charger = dto.attackTroops.battlers[0];
                BattleMotionDTO action = Motion(BattleMotionType.ACTION_START);
                action.battler = charger.id;
                dto.motions.Add(action);
                BattleMotionDTO used = Motion(BattleMotionType.SKILL_USED);
                used.releaser = charger.id;
                used.skill = CHARGE_SKILL_ITEM_ID;
                dto.motions.Add(used);
                foreach (BattlerDTO target in dto.defendTroops.battlers)
                {
                    int soldiers = Math.Min(target.HP / UNIT_HP, sent - taken);
                    if (soldiers <= 0)
                    {
                        break;
                    }
                    used.targets.Add(target.id);
                    BattleMotionDTO hurt = Motion(BattleMotionType.SKILL_HURT);
                    hurt.battler = target.id;
                    hurt.releaser = charger.id;
                    hurt.skill = CHARGE_SKILL_ITEM_ID;
                    hurt.hitType = (int)HitType.HIT;
                    hurt.harm = soldiers * UNIT_HP;
                    hurt.HP = target.HP - hurt.harm;
                    dto.motions.Add(hurt);
                    taken += soldiers;
                }
                BattleMotionDTO end = Motion(BattleMotionType.ACTION_END);
                end.battler = charger.id;
                dto.motions.Add(end);
            }
            dto.motions.Add(Motion(BattleMotionType.ROUND_END));
            dto.motions.Add(Motion(BattleMotionType.BATTLE_END));

            legion.CampaignBlood[level] = blood - taken;
            bool won = taken == blood;
            dto.result.winCamp = won ? ATTACKER_WON : DEFENDER_WON;
            dto.result.mark = won ? CAMPAIGN_LEVEL_MAX_STAR + 1 : 1;
            dto.result.attacker.number = sent;
            dto.result.defender.number = blood;
            dto.result.defender.lossNumber = taken;
            dto.result.awards = null;
            session.Pushes.Add(AlterResource(p, ResourcesType.LEGION_CAMPAIGN_CHALLANGE_TIMES, -LEGION_CAMPAIGN_FIGHT_COST));
            if (won)
            {
                legion.BattleWelfare.Add(LEGION_CAMPAIGN_WELFARE_GOODS);
            }
            return dto;
        }

        // A passed level's award, once for each member (the answer has no body; the silver pushed).
        private object GainLegionCampaignAward(Session session, LegionRecord legion, int level, ref int code)
        {
            PlayerRecord p = session.Player;
            if (OpenLegionCampaignLevel(legion, level, ref code) == 0)
            {
                return null;
            }
            LegionCampaignLevelsDTO state = LegionCampaignLevel(legion, p, level);
            if (state.state != (int)GameLevelsState.PASS || state.gainAward)
            {
                code = NOT_GAINABLE;
                return null;
            }
            HashSet<long> players;
            if (!legion.CampaignGained.TryGetValue(level, out players))
            {
                legion.CampaignGained[level] = players = new HashSet<long>();
            }
            players.Add(p.PlayerID);
            session.Pushes.Add(AlterResource(p, ResourcesType.SILVER, LEGION_CAMPAIGN_LEVEL_SILVER));
            return null;
        }
    }
}
