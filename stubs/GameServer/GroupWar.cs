// Stand-in for the game's server: the capital war's stages and its group war (CapitalWarRemoteService's members and
// inspiring, GroupWarRemoteService). No item model or setting gives the war's times: the stand-in's clock runs it
// in a cycle from the server's start, taking applications for an hour (APPLY), getting ready for half an hour (READY,
// when applicants see their war's members and inspire their troops) and going for half an hour (GOING); each change
// is pushed to every player as the staged activity CAPITAL_WAR. An applicant's troop is held at the capital as a quest
// (CAPITAL_WAR) until it cancels or the war is over. As it goes, each capital a legion holds is fought
// for as a group war: the applicants of the holding legion defend, the others attack, one fight a round between the
// first of each side still standing (the greater soldiers, raised by inspiring, win; a tie to the defender) until a side
// has none left; its rounds are kept under the war's id for GROUP_WAR and its result is the capital's (CAPITAL_WAR).
// A test ends a stage at once (Answers.EndCapitalWarStage); a Player session waits for the clock.
using System;
using System.Collections.Generic;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Enum;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;

namespace GameServer
{
    public partial class Answers
    {
        // A test's own call: the capital war's stage ends now (APPLY -> READY -> GOING -> APPLY), pushed to all.
        public void EndCapitalWarStage()
        {
            mWorld.EndWarStage();
        }
    }

    public partial class World
    {
        public const int NOT_WAR_STAGE = 25;    // a request the capital war's present stage does not take
        public const int NOT_APPLIED = 26;      // members or inspiring asked by a player not applied for that war
        // APPLY, READY, GOING (ActivityState's order)
        private static readonly long[] WAR_STAGE_MS = { 3600000, 1800000, 1800000 };
        private const int INSPIRE_ITEM_ID = 1216000001;     // the client's CAPITAL_WAR_READY_VIEW_INSPIRE_ITEMID
        private const int INSPIRE_MAX_LEVEL = 10;
        private const int INSPIRE_PCT_A_LEVEL = 5;          // ATTACK_INC_PCT a level
        private const int COIN_A_LEVEL = 1000;              // CAPITAL_WAR_READY_VIEW_COIN_COST_VALUE: 1000 * (level + 1)
        private const int SYCEE_A_LEVEL = 10;               // CAPITAL_WAR_READY_VIEW_GOLD_COST_VALUE: 10 * (level + 1)

        private ActivityState mWarStage = ActivityState.APPLY;
        private long mWarStageStart = DateTime.Now.Ticks;
        private int mWars;
        // capital item ID -> (player ID -> the form applied with)
        private readonly Dictionary<int, Dictionary<long, EmbattledDTO>> mApplyForms = new Dictionary<int, Dictionary<long, EmbattledDTO>>();
        // capital item ID -> (player ID -> inspire level)
        private readonly Dictionary<int, Dictionary<long, int>> mInspired = new Dictionary<int, Dictionary<long, int>>();
        // capital item ID -> the last war's result; war ID -> its rounds
        private readonly Dictionary<int, CapitalWarResultDTO> mWarResults = new Dictionary<int, CapitalWarResultDTO>();
        private readonly Dictionary<string, List<GroupWarRoundRecordDTO>> mGroupWars = new Dictionary<string, List<GroupWarRoundRecordDTO>>();
        // capital war rank type -> its applicants
        private volatile Dictionary<int, HashSet<long>> mWarRanks = new Dictionary<int, HashSet<long>>();

        private bool AnswerGroupWar(Session session, int protocol, List<object> args, ref int code, out object body)
        {
            body = null;
            switch (protocol)
            {
                case CapitalWarRemoteService.P_GetMember:
                    body = Member(session.Player, Convert.ToInt32(args[0]), ref code);
                    return true;
                case CapitalWarRemoteService.P_Inspire:
                    body = Inspire(session, Convert.ToInt32(args[0]), Convert.ToInt32(args[2]), ref code);
                    return true;
            }
            return false;
        }

        // The capital war as a staged activity: its stage and the time it has left.
        public ActivityDTO CapitalWarActivity()
        {
            lock (this)
            {
                ActivityDTO dto = Blank.Of<ActivityDTO>();
                dto.activityType = (int)ActivityType.CAPITAL_WAR;
                dto.activityState = (int)mWarStage;
                dto.openTime = new DateTime(mWarStageStart).GetTime();
                dto.closeTime = dto.openTime + WAR_STAGE_MS[(int)mWarStage];
                dto.remMills = Math.Max(0, dto.closeTime - DateTime.Now.GetTime());
                return dto;
            }
        }

        // On the world's clock (under its lock): the stage whose time is up ends.
        private void WarClock()
        {
            if (DateTime.Now.Ticks >= mWarStageStart + WAR_STAGE_MS[(int)mWarStage] * TimeSpan.TicksPerMillisecond)
            {
                NextWarStage();
            }
        }

        public void EndWarStage()
        {
            lock (this) NextWarStage();
        }

        // The next stage: going, each held capital's war is fought; taking applications again, the last are dropped.
        private void NextWarStage()
        {
            mWarStage = (ActivityState)(((int)mWarStage + 1) % WAR_STAGE_MS.Length);
            mWarStageStart = DateTime.Now.Ticks;
            if (mWarStage == ActivityState.GOING)
            {
                for (int i = 0; i < CAPITALS.Length; i++)
                {
                    Fight(i);
                }
            }
            else if (mWarStage == ActivityState.APPLY)
            {
                mApplied.Clear();
                mApplyForms.Clear();
                foreach (List<QuestDTO> quests in mQuests.Values)
                {
                    foreach (QuestDTO quest in quests.FindAll(q => q.taskType == (int)QuestType.CAPITAL_WAR))
                    {
                        EndWarQuest(mClock, quest);
                    }
                }
                mInspired.Clear();
                KeepWarRanks();
            }
            ActivityDTO activity = CapitalWarActivity();
            foreach (PlayerRecord p in mCities)
            {
                Push(mClock, p.PlayerID, activity);
            }
        }

        // Kept with an application: the form applied with, its troop held at the capital for the war as a quest in a
        // free slot (TROOP_DETAILS cancels the application from it); both dropped when cancelled. With no free slot the
        // application is undone.
        private CapitalWarApplyDTO KeepApplyForm(Session session, int capitalID, EmbattledDTO embattled, bool apply, CapitalWarApplyDTO applied, ref int code)
        {
            PlayerRecord p = session.Player;
            Dictionary<long, EmbattledDTO> forms = Of(mApplyForms, capitalID);
            forms.Remove(p.PlayerID);
            QuestDTO held = Quests(p.PlayerID).Find(q => q.taskType == (int)QuestType.CAPITAL_WAR && q.target.itemID == capitalID);
            if (held != null)
            {
                EndWarQuest(session, held);
            }
            if (apply)
            {
                int slot = FreeQuestSlot(p, embattled, ref code);
                if (slot == 0)
                {
                    Applied(capitalID).Remove(p.PlayerID);
                    return null;
                }
                forms[p.PlayerID] = embattled;
                int index = Array.FindIndex(CAPITALS, c => c[0] == capitalID);
                QuestDTO quest = SetOut(session, slot, QuestType.CAPITAL_WAR, Place(CAPITALS[index][2], CAPITALS[index][3]), embattled);
                mStageEnds.Remove(quest);   // it stays at the capital until the war is over
                quest.state = (int)QuestState.EXECUTE;
            }
            KeepWarRanks();
            return applied;
        }

        // A troop held for the war is home again (its quest finished, pushed to its player).
        private void EndWarQuest(Session session, QuestDTO quest)
        {
            quest.state = (int)QuestState.FINISH;
            mMarches.Remove(quest);
            Quests(quest.playerID).Remove(quest);
            MoveSoldiers(session, quest.playerID, quest.troops, 1);
            Push(session, quest.playerID, quest);
        }

        private static Dictionary<long, T> Of<T>(Dictionary<int, Dictionary<long, T>> map, int capitalID)
        {
            Dictionary<long, T> of;
            if (!map.TryGetValue(capitalID, out of))
            {
                of = new Dictionary<long, T>();
                map[capitalID] = of;
            }
            return of;
        }

        private int InspireLevel(int capitalID, long playerID)
        {
            int level;
            return Of(mInspired, capitalID).TryGetValue(playerID, out level) ? level : 0;
        }

        // The player's part of a war it applied for: its inspiring (none before the first).
        private CapitalWarMemberDTO Member(PlayerRecord p, int capitalID, ref int code)
        {
            lock (this)
            {
                if (!Applied(capitalID).Contains(p.PlayerID))
                {
                    code = NOT_APPLIED;
                    return null;
                }
                CapitalWarMemberDTO dto = Blank.Of<CapitalWarMemberDTO>();
                dto.capitalTargetID = capitalID;
                int level = InspireLevel(capitalID, p.PlayerID);
                dto.inspireAddition = level == 0 ? null : Inspiring(level);
                return dto;
            }
        }

        private static InspireAdditionDTO Inspiring(int level)
        {
            InspireAdditionDTO dto = Blank.Of<InspireAdditionDTO>();
            dto.itemID = INSPIRE_ITEM_ID;
            dto.level = level;
            dto.maxLevel = INSPIRE_MAX_LEVEL;
            CapacityDTO c = Blank.Of<CapacityDTO>();
            c.capacity = (int)Assets.Src.Core.Framework.Domain.CapacityType.ATTACK_INC_PCT;
            c.value = level * INSPIRE_PCT_A_LEVEL * 100;  // in hundredths of a percent, as the client shows it
            dto.capacities.Add(c);
            return dto;
        }

        // An applicant inspires its troop while the war gets ready, for silver (coin) or sycee as the view's costs say.
        private InspireAdditionDTO Inspire(Session session, int capitalID, int type, ref int code)
        {
            PlayerRecord p = session.Player;
            lock (this)
            {
                if (!Applied(capitalID).Contains(p.PlayerID))
                {
                    code = NOT_APPLIED;
                    return null;
                }
                int level = InspireLevel(capitalID, p.PlayerID);
                if (mWarStage != ActivityState.READY || level >= INSPIRE_MAX_LEVEL)
                {
                    code = NOT_WAR_STAGE;
                    return null;
                }
                bool coin = type == (int)InspireType.CAPITAL_WAR_GOLD;
                ResourcesType paid = coin ? ResourcesType.SILVER : ResourcesType.SYCEE;
                long cost = (coin ? COIN_A_LEVEL : SYCEE_A_LEVEL) * (level + 1);
                if (p.Resources[(int)paid] < cost)
                {
                    code = Answers.NOT_ENOUGH;
                    return null;
                }
                Push(session, p.PlayerID, Answers.AlterResource(p, paid, -cost));
                Of(mInspired, capitalID)[p.PlayerID] = level + 1;
                return Inspiring(level + 1);
            }
        }

        // Whether a player is listed on a rank: on a capital war's attack or defence rank only its applicants of that side
        // (read by the rank lists under the legions' lock, so from the sides kept as they apply, not under World's).
        public bool OnRank(PlayerRecord p, SGRankType type)
        {
            HashSet<long> ids;
            bool war = Array.Exists(CAPITAL_WAR_RANKS, r => Array.IndexOf(r, type) >= 0);
            return !war || (mWarRanks.TryGetValue((int)type, out ids) && ids.Contains(p.PlayerID));
        }

        private void KeepWarRanks()
        {
            Dictionary<int, HashSet<long>> ranks = new Dictionary<int, HashSet<long>>();
            for (int i = 0; i < CAPITALS.Length; i++)
            {
                foreach (long id in Applied(CAPITALS[i][0]))
                {
                    PlayerRecord p = mCities.Find(c => c.PlayerID == id);
                    int type = (int)CAPITAL_WAR_RANKS[i][p != null && Defends(i, p) ? 1 : 0];
                    if (!ranks.ContainsKey(type)) ranks[type] = new HashSet<long>();
                    ranks[type].Add(id);
                }
            }
            mWarRanks = ranks;
        }

        private bool Defends(int index, PlayerRecord p)
        {
            int shares;
            LegionInfoDTO holder = Holder(index, out shares);
            LegionInfoDTO legion = LegionOf(p);
            return holder != null && legion != null && legion.id == holder.id;
        }

        // A fighter of the group war: its player and its soldiers at each form index (as applied), raised by inspiring.
        private class Warrior
        {
            public PlayerRecord Player;
            public EmbattledDTO Form;
            public long[] Numbers;
            public int Inspire;

            public long Strength
            {
                get
                {
                    long n = 0;
                    foreach (long x in Numbers) n += x;
                    return n * (100 + Inspire * INSPIRE_PCT_A_LEVEL) / 100;
                }
            }
        }

        // The war of a capital a legion holds and someone applied for: its rounds kept, its result the capital's.
        private void Fight(int index)
        {
            int capitalID = CAPITALS[index][0];
            int shares;
            LegionInfoDTO holder = Holder(index, out shares);
            if (holder == null || Applied(capitalID).Count == 0)
            {
                return;
            }
            List<Warrior> atts = new List<Warrior>();
            List<Warrior> defs = new List<Warrior>();
            foreach (long id in Applied(capitalID))
            {
                PlayerRecord p = mCities.Find(c => c.PlayerID == id);
                EmbattledDTO form;
                if (p == null || !Of(mApplyForms, capitalID).TryGetValue(id, out form) || form == null)
                {
                    continue;
                }
                Warrior w = new Warrior { Player = p, Form = form, Numbers = new long[form.indexes.Count], Inspire = InspireLevel(capitalID, id) };
                for (int i = 0; i < form.indexes.Count; i++)
                {
                    w.Numbers[i] = form.indexes[i].number;
                }
                (Defends(index, p) ? defs : atts).Add(w);
            }
            string warID = "capital_war_" + (++mWars);
            List<GroupWarRoundRecordDTO> rounds = new List<GroupWarRoundRecordDTO>();
            int a = 0, d = 0;
            do
            {
                GroupWarRoundRecordDTO r = Blank.Of<GroupWarRoundRecordDTO>();
                r.round = rounds.Count + 1;
                r.attCamp.name = WarCampName(atts, "攻方");
                r.defCamp.name = holder.name;
                if (a < atts.Count && d < defs.Count)
                {
                    Warrior att = atts[a], def = defs[d];
                    GroupWarRecordDTO record = Blank.Of<GroupWarRecordDTO>();
                    record.battleReport = string.Empty;
                    record.attTroop = WarTroop(att);
                    record.defTroop = WarTroop(def);
                    bool attWins = att.Strength > def.Strength;
                    Warrior winner = attWins ? att : def, loser = attWins ? def : att;
                    long ws = winner.Strength, ls = loser.Strength;
                    for (int i = 0; i < winner.Numbers.Length; i++)
                    {
                        winner.Numbers[i] = Math.Max(ws == ls ? 0 : 1, winner.Numbers[i] * (ws - ls) / Math.Max(1, ws));
                    }
                    Array.Clear(loser.Numbers, 0, loser.Numbers.Length);
                    After(record.attTroop, att);
                    After(record.defTroop, def);
                    r.warRecords.Add(record);
                    if (attWins) d++; else a++;
                }
                r.remainAttNum = atts.Count - a;
                r.remainDefNum = defs.Count - d;
                for (int i = a + 1; i < atts.Count; i++) r.nextAtts.Add(WarMember(atts[i].Player));
                for (int i = d + 1; i < defs.Count; i++) r.nextDefs.Add(WarMember(defs[i].Player));
                if (a < atts.Count && d < defs.Count)
                {
                    r.warResult = null;
                }
                else
                {
                    r.warResult.attackerNum = atts.Count;
                    r.warResult.lostAttNum = a;
                    r.warResult.defendersNum = defs.Count;
                    r.warResult.lostDefNum = d;
                }
                rounds.Add(r);
            }
            while (a < atts.Count && d < defs.Count);
            mGroupWars[warID] = rounds;
            CapitalWarResultDTO result = Blank.Of<CapitalWarResultDTO>();
            result.groupWarID = warID;
            result.winCamp = (int)(d == defs.Count && atts.Count > 0 ? Camp.ATTACK : Camp.DEFEND);
            mWarResults[capitalID] = result;
        }

        private string WarCampName(List<Warrior> atts, string none)
        {
            LegionInfoDTO legion = atts.Count == 0 ? null : LegionOf(atts[0].Player);
            return legion == null ? none : legion.name;
        }

        private static GroupWarMemberDTO WarMember(PlayerRecord p)
        {
            GroupWarMemberDTO dto = Blank.Of<GroupWarMemberDTO>();
            dto.playerID = p.PlayerID;
            dto.name = p.Name;
            dto.level = p.Level;
            dto.head = p.Head;
            return dto;
        }

        // A fighter's troop before its fight (its form's indexes 0 to 5: fighter and soldiers).
        private static GroupWarTroopDTO WarTroop(Warrior w)
        {
            GroupWarTroopDTO dto = Blank.Of<GroupWarTroopDTO>();
            dto.member = WarMember(w.Player);
            for (int i = 0; i < w.Numbers.Length; i++)
            {
                SetIndex(dto, w.Form.indexes[i].index, "ItemID", w.Form.indexes[i].fighter);
                SetIndex(dto, w.Form.indexes[i].index, "OldNum", (int)w.Numbers[i]);
            }
            return dto;
        }

        // ... and after it: the soldiers left and those lost.
        private static void After(GroupWarTroopDTO dto, Warrior w)
        {
            for (int i = 0; i < w.Numbers.Length; i++)
            {
                System.Reflection.FieldInfo old = typeof(GroupWarTroopDTO).GetField("index" + w.Form.indexes[i].index + "OldNum");
                if (SetIndex(dto, w.Form.indexes[i].index, "NewNum", (int)w.Numbers[i]))
                {
                    dto.totalAlterNum += (int)old.GetValue(dto) - (int)w.Numbers[i];
                }
            }
        }

        // indexNItemID, indexNOldNum, indexNNewNum of a form index N from 0 to 5 (false for another).
        private static bool SetIndex(GroupWarTroopDTO dto, int index, string what, int value)
        {
            System.Reflection.FieldInfo field = typeof(GroupWarTroopDTO).GetField("index" + index + what);
            if (field != null)
            {
                field.SetValue(dto, value);
            }
            return field != null;
        }

        // roundsNum rounds of a war from startRound (from 1); none of a war not kept.
        public GroupWarRoundRecordListDTO GroupWarRounds(string warID, int startRound, int roundsNum)
        {
            GroupWarRoundRecordListDTO dto = Blank.Of<GroupWarRoundRecordListDTO>();
            lock (this)
            {
                List<GroupWarRoundRecordDTO> rounds;
                if (warID != null && mGroupWars.TryGetValue(warID, out rounds))
                {
                    for (int i = Math.Max(1, startRound); i < startRound + roundsNum && i <= rounds.Count; i++)
                    {
                        dto.roundRecords.Add(rounds[i - 1]);
                    }
                }
            }
            return dto;
        }
    }
}
